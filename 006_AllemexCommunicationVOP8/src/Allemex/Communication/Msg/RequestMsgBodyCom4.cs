/*
 * Holds two int values, RecInPage and PageJump; as value types, both default to 0, so an unset
 * value serializes as 0.
 */
namespace Allemex.Communication.Msg
{
		public class RequestMsgBodyCom4
		{
			public RequestMsgBodyCom4()
			{
			}

			private int recInPage;

			public int RecInPage {
				get
				{
					return recInPage;
				}
				set
				{
					recInPage = value;
				}
			}

			private int pageJump;

			public int PageJump {
				get
				{
					return pageJump;
				}
				set
				{
					pageJump = value;
				}
			}

		}
}
