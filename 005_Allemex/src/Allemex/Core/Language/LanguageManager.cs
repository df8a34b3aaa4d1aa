/*
 * Process-wide singleton holding the current UI language, which starts as Chinese and can be
 * switched through CurLanguage; ExCodeMsg reads it to pick a description table.
 */
namespace Allemex.Core.Language
{
    public class LanguageManager
    {
        public enum LanguageEnum
        {
            English=0,Chinese=1,
        }

        private static readonly LanguageManager instance = new LanguageManager();

        private LanguageManager() 
        {
            this.curLanguage = LanguageEnum.Chinese;
        }

        public static LanguageManager Instance {
            get {
                return instance;
            }
        }

        private LanguageEnum curLanguage;
        public LanguageEnum CurLanguage {
            get {
                return curLanguage;
            }
            set {
                curLanguage = value;
            }
        }
    }
}
