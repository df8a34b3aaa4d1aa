// Stand-in for an obfuscator leftover: only the type that Internal/TypeEntry.Kind names. It decodes nothing.
namespace sq3jhrWjgtnD4a3OLm.NNRQlHR1AwSrRJB00G
{
	internal enum AiHZ9YLGurbYm9I0Wd
	{
	}
}
