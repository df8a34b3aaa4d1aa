/*
 * Holds a name, a kind value and a System.Type together as one mutable value-type record.
 */
using System;
using sq3jhrWjgtnD4a3OLm.NNRQlHR1AwSrRJB00G;


namespace Allemex.Core.Internal
{
	internal struct TypeEntry
	{
		public string Name;

		public AiHZ9YLGurbYm9I0Wd Kind;

		public Type EntryType;
	}
}
