/*
 * Holds five string values for one record, all supplied together through a single constructor and
 * each readable and writable afterwards through a matching property. Nothing is checked or
 * transformed, so null, empty or any other string is kept exactly as passed.
 */
namespace Allemex.Communication.VO.P8.A0651S031
{
    /// <summary>
    /// Declaring this five-argument constructor means C# generates no parameterless one, so every
    /// instance must be created with all five values.
    /// </summary>
    public class BRVo
    {
        private string blngLv1BrInsID;
        private string blLvl1BrInsChnFlNm;
        private string blgLv1BrInsChnShtNm;
        private string blgLv1BrInsEngFlNm;
        private string blgLv1BrInsEngShtNm;

        /// <summary>
        /// All five parameters are strings in a fixed order, so swapping two arguments still
        /// compiles and silently stores each value under the wrong property.
        /// </summary>
        public BRVo(string blngLv1BrInsID, string blLvl1BrInsChnFlNm, string blgLv1BrInsChnShtNm, string blgLv1BrInsEngFlNm, string blgLv1BrInsEngShtNm)
        {
            // The setters only store the value, so assigning through the properties here has the
            // same effect as writing the fields directly.
            this.BlngLv1BrInsID = blngLv1BrInsID;
            this.BlLvl1BrInsChnFlNm = blLvl1BrInsChnFlNm;
            this.BlgLv1BrInsChnShtNm = blgLv1BrInsChnShtNm;
            this.BlgLv1BrInsEngFlNm = blgLv1BrInsEngFlNm;
            this.BlgLv1BrInsEngShtNm = blgLv1BrInsEngShtNm;
        }

        public string BlngLv1BrInsID
        {
            get
            {
                return this.blngLv1BrInsID;
            }
            set
            {
                this.blngLv1BrInsID = value;
            }
        }

        public string BlLvl1BrInsChnFlNm
        {
            get
            {
                return this.blLvl1BrInsChnFlNm;
            }
            set
            {
                this.blLvl1BrInsChnFlNm = value;
            }
        }

        public string BlgLv1BrInsChnShtNm
        {
            get
            {
                return this.blgLv1BrInsChnShtNm;
            }
            set
            {
                this.blgLv1BrInsChnShtNm = value;
            }
        }

        public string BlgLv1BrInsEngFlNm
        {
            get
            {
                return this.blgLv1BrInsEngFlNm;
            }
            set
            {
                this.blgLv1BrInsEngFlNm = value;
            }
        }

        public string BlgLv1BrInsEngShtNm
        {
            get
            {
                return this.blgLv1BrInsEngShtNm;
            }
            set
            {
                this.blgLv1BrInsEngShtNm = value;
            }
        }
    }
}
