using System;
using Xamarin.Forms;

namespace LorvoVio.Presentation.Attributes
{
    /// <summary>
    /// Names the navigation bar style of a page. The style decides the tint of the bar's text and
    /// icons: white on the coloured bars, the darkest text colour on the light ones.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class PresentationStyleAttribute : Attribute
    {
        #region Style names

        public const string PrimaryNavigationBar = nameof(PresentationStyle.PrimaryNavigationBar);
        public const string PrimaryNavigationBarNoBackButton = nameof(PresentationStyle.PrimaryNavigationBarNoBackButton);
        public const string SecondaryNavigationBar = nameof(PresentationStyle.SecondaryNavigationBar);
        public const string SecondaryNavigationBarNoBackButton = nameof(PresentationStyle.SecondaryNavigationBarNoBackButton);
        public const string SecondaryNavigationBarDarkMasala = nameof(PresentationStyle.SecondaryNavigationBarDarkMasala);
        public const string TertiaryNavigationBar = nameof(PresentationStyle.TertiaryNavigationBar);
        public const string DarkRedTertiaryNavigationBar = nameof(PresentationStyle.DarkRedTertiaryNavigationBar);
        public const string SuccessNavigationBar = nameof(PresentationStyle.SuccessNavigationBar);
        public const string LoginNavigationBar = nameof(PresentationStyle.LoginNavigationBar);
        public const string CalmLuxuryNavigationBar = nameof(PresentationStyle.CalmLuxuryNavigationBar);
        public const string AuthorisationNavigationBar = nameof(PresentationStyle.AuthorisationNavigationBar);

        /// <summary>
        /// The same names, for callers that write PresentationStyleAttribute.PresentationStyles.X.
        /// </summary>
        public static class PresentationStyles
        {
            public const string PrimaryNavigationBar = PresentationStyleAttribute.PrimaryNavigationBar;
            public const string PrimaryNavigationBarNoBackButton = PresentationStyleAttribute.PrimaryNavigationBarNoBackButton;
            public const string SecondaryNavigationBar = PresentationStyleAttribute.SecondaryNavigationBar;
            public const string SecondaryNavigationBarNoBackButton = PresentationStyleAttribute.SecondaryNavigationBarNoBackButton;
            public const string SecondaryNavigationBarDarkMasala = PresentationStyleAttribute.SecondaryNavigationBarDarkMasala;
            public const string TertiaryNavigationBar = PresentationStyleAttribute.TertiaryNavigationBar;
            public const string DarkRedTertiaryNavigationBar = PresentationStyleAttribute.DarkRedTertiaryNavigationBar;
            public const string SuccessNavigationBar = PresentationStyleAttribute.SuccessNavigationBar;
            public const string LoginNavigationBar = PresentationStyleAttribute.LoginNavigationBar;
            public const string CalmLuxuryNavigationBar = PresentationStyleAttribute.CalmLuxuryNavigationBar;
            public const string AuthorisationNavigationBar = PresentationStyleAttribute.AuthorisationNavigationBar;
        }

        #endregion

        /// <summary>
        /// The text colour of the light bars (TextDarkest in ColorResources).
        /// </summary>
        private static readonly Color DarkTint = Color.FromHex("#2D2323");

        /// <summary>
        /// The style name as given, e.g. "PrimaryNavigationBar".
        /// </summary>
        public string Style { get; }

        /// <summary>
        /// White for the coloured bars (primary, dark masala, dark red, success, login, calm luxury,
        /// authorisation); the dark text colour for the light secondary and tertiary bars, and for
        /// a name that is no known style.
        /// </summary>
        public Color NavigationBarTintColor { get; }

        public PresentationStyleAttribute(string style)
        {
            Style = style;

            if (Enum.TryParse(style, out PresentationStyle presentationStyle))
            {
                switch (presentationStyle)
                {
                    case PresentationStyle.SecondaryNavigationBar:
                    case PresentationStyle.SecondaryNavigationBarNoBackButton:
                    case PresentationStyle.TertiaryNavigationBar:
                        NavigationBarTintColor = DarkTint;
                        break;
                    default:
                        NavigationBarTintColor = Color.White;
                        break;
                }
            }
            else
            {
                NavigationBarTintColor = DarkTint;
            }
        }

        public PresentationStyleAttribute(PresentationStyle style) : this(style.ToString())
        {
        }

        /// <summary>
        /// The model's names of the same bars.
        /// </summary>
        public PresentationStyleAttribute(LorvoVio.Model.Enums.PresentationStyle style) : this(style.ToString())
        {
        }
    }
}
