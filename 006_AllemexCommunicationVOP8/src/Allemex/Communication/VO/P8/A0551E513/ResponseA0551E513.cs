/*
 * Response message body holding a list of products, which the property stores and returns as-is
 * without copying or checking.
 */
using System.Collections.Generic;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551E513
{
    public class ResponseA0551E513 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// Stays null until the setter is called.
        /// </summary>
        private List<Product> productGroup;

        public List<Product> ProductGroup
        {
            get
            {
                return productGroup;
            }
            set
            {
                productGroup = value;
            }
        }
    }
}
