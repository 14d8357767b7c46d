/*
 * Turns values of four appearance-related enumerations into the labels shown to users, with one
 * static switch-based method per enumeration. Each method returns string.Empty for any value it
 * has no case for, so callers get a blank label rather than an exception.
 */
namespace WELBELIX.CommonLibrary.Enumerations
{
    /// <summary>
    /// Enumerator between label string and enumeration element.
    /// </summary>
    public class EnumerationText
    {
        /// <summary>
        /// Office members gain a space in the label, so Office2003 becomes "Office 2003", while
        /// Standard maps to "Standard" unchanged.
        /// </summary>
        public static string ApplicationAppearanceToString(ApplicationAppearance applicationAppearance)
        {
            switch (applicationAppearance)
            {
                case ApplicationAppearance.Standard:
                    return("Standard");

                case ApplicationAppearance.Office2002:
                    return("Office 2002");

                case ApplicationAppearance.Office2003:
                    return("Office 2003");

                case ApplicationAppearance.Office2007:
                    return("Office 2007");

                // Reached for any value without a case, such as an integer cast to the
                // enumeration; the result is an empty label, not an error.
                default:
                    return(string.Empty);
            }
        }

        /// <summary>
        /// Five schemes are labelled here, each with its member name unchanged, e.g. Olive gives
        /// "Olive".
        /// </summary>
        public static string ColorScheme2003ToString(ColorScheme2003 colorScheme)
        {
            switch (colorScheme)
            {
                case ColorScheme2003.Automatic:
                    return("Automatic");

                case ColorScheme2003.Blue:
                    return("Blue");

                case ColorScheme2003.Olive:
                    return("Olive");

                case ColorScheme2003.Silver:
                    return("Silver");

                case ColorScheme2003.Standard:
                    return("Standard");

                default:
                    return(string.Empty);
            }
        }

        /// <summary>
        /// Only Blue, Black and Silver have labels; any other value of this enumeration yields
        /// string.Empty.
        /// </summary>
        public static string ColorScheme2007ToString(ColorScheme2007 colorScheme)
        {
            switch (colorScheme)
            {
                case ColorScheme2007.Blue:
                    return ("Blue");

                case ColorScheme2007.Black:
                    return ("Black");

                case ColorScheme2007.Silver:
                    return ("Silver");

                default:
                    return (string.Empty);
            }
        }

        /// <summary>
        /// Maps the three sizes to their member names, e.g. Medium gives "Medium".
        /// </summary>
        public static string ToolbarButtonSizeToString(ToolbarButtonSize toolbarButtonSize)
        {
            switch (toolbarButtonSize)
            {
                case ToolbarButtonSize.Large:
                    return ("Large");

                case ToolbarButtonSize.Medium:
                    return ("Medium");

                case ToolbarButtonSize.Small:
                    return ("Small");

                default:
                    return (string.Empty);
            }
        }

        #region Constructor

        /// <summary>
        /// Has nothing to initialise; every method is static, so callers need no instance.
        /// </summary>
        public EnumerationText()
            : base()
        {
        }

        #endregion
 }
}
