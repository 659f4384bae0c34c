/*
 * Builds ControlStyles and checks it against a table of style keys grouped by the element type
 * that uses them. Each key must name a Style whose TargetType is that element or one of its bases.
 * A second test checks that ColorResources is the first merged dictionary, that a label style's
 * text colour equals that dictionary's entry, and that some non-style resources are present. Each
 * test creates its own ControlStyles, so nothing carries over between them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorvoVio.View.Controls.Styles;
using Controls = Obsato.Xamarin.Forms.View.Controls;
using Xamarin.Forms;
using Xunit;

namespace LorvoVio.Styles.Tests
{
    /// <summary>ControlStyles (010), the one dictionary App.xaml merges, as the pages and controls read it.</summary>
    public class ControlStylesTests
    {
        /// <summary>The keys that pages (009), 008, 016 and code use and nothing else defines
        /// (gaps/ui.md §b4), by the element they style. A page whose key is missing can't open.</summary>
        private static readonly Dictionary<Type, string> KeysByElement = new Dictionary<Type, string>
        {
            [typeof(Label)] = "SecondaryTabHeaderItem AshTextDarkestBoldLabel BlackWhite14Label BlissTextDarkerDarkTheme24Label "
                + "BottomSelectorDetailsLabel BottomSelectorHeaderLabel Dark15WordWrapCenterBreakLabel "
                + "DarkBold18WordWrapCenterBreakLabel Emerald16BoldLabel FordGrey18Label IntenseBGDark10Label "
                + "IntenseTextDarkerDark12BoldLabel IntenseTextDarkerDark12Label IntenseTextDarkerDark14Label "
                + "IntenseTextDarkerDark20BoldLabel IntenseTextDarkerDark22BoldLabel NotificationLabel OtpLabel "
                + "PassionCare16BoldLabel Prepared13Label PreparedCare14BoldLabel PrimaryLabel "
                + "PrimaryRecipientLabel SmileCare14BoldLabel SmileCare16BoldLabel "
                + "SmileCare16BoldMiddleTruncationLabel SmileCare16BoldTransparentBackgroundLabel "
                + "SmileCareCenterLabel SmileCareLabel TextDarkBGDark16CenterTextAlignmentLabel TextDarkest12Label "
                + "TextDarkest16Label TextDarkestBGDark11BoldLabel TextDarkestBGDark11CenterTextAlignmentLabel "
                + "TextDarkestBGDark12BoldCenterTextAlignmentLabel TextDarkestBGDark12BoldLabel "
                + "TextDarkestBGDark12CenterTextAlignmentLabel TextDarkestBGDark12EndTextAlignmentLabel "
                + "TextDarkestBGDark12Label TextDarkestBGDark13Label TextDarkestBGDark14BoldLabel "
                + "TextDarkestBGDark14BoldNoWrapLabel TextDarkestBGDark14Label TextDarkestBGDark14LineHeight1Label "
                + "TextDarkestBGDark14NoWrapLabel TextDarkestBGDark14StartTextAlignmentLabel "
                + "TextDarkestBGDark16BoldLabel TextDarkestBGDark16CenterTextAlignmentLabel "
                + "TextDarkestBGDark16Label TextDarkestBGDark18Label TextDarkestBGDark20BoldLabel "
                + "TextDarkestBGDark20Label TextDarkestBGDark21BoldLabel TextDarkestBGDark22BoldLabel "
                + "TextDarkestBGDark24BoldLabel TextDarkestBGDark26BoldLabel TextDarkestBGDark26Label "
                + "TextDarkestBGDarkLabel TextDarkestBGDarkSmallLabel "
                + "TextDarkestTextDarkerDark12CenterTextAlignmentLabel TextDarkestTextDarkerDark14BoldLabel "
                + "TextDarkestTextDarkerDark14Label TextDarkestTextDarkerDark14StartTextAlignmentLabel "
                + "TextDarkestTextDarkerDark18BoldLabel TextDarkestTextDarkerDark22BoldLabel "
                + "TextDarkestTextDarkerDarkBoldLabel TextDarkestTextDarkerDarkLabel "
                + "TextDarkestTextDarkerDarkTheme16BoldLabel TextDarkestTextDarkerDarkTheme16Label "
                + "TextDarkTextDarkerDark10Label TextDarkTextDarkerDark12Label "
                + "TextDarkTextDarkerDark14TransparentBackgroundLabel TextLightTextDarkerDark11Label "
                + "TextLightTextDarkerDark12EndTextAlignmentLabel TextLightTextDarkerDark12Label "
                + "TextLightTextDarkerDark12StartTextAlignmentLabel TextMidBGDark14Label "
                + "TextMidTextDarker12BoldLabel TextMidTextDarker12Label TextMidTextDarker12StartTextAlignmentLabel "
                + "TextMidTextDarker14Label TextMidTextDarker14NoWrapLabel TextMidTextDarkerDark13Label "
                + "TextMidTextDarkerDark15CenterTextAlignmentLabel TextMidTextDarkerDark15Label "
                + "TextMidTextDarkerDark16BoldLabel WarmBGDark21BoldLabel Warning14Label White21BoldLabel "
                + "WhiteBGDark12BoldLabel WhiteBGDark12Label WhiteBGDark1415Label WhiteBGDark14BoldLabel "
                + "WhiteBGDark15Label WhiteBGDark16BoldLabel WhiteBGDark16CenterTextAlignmentLabel "
                + "WhiteBGDark16Label WhiteBGDark16MarginLabel WhiteBGDark18BoldLabel WhiteBGDark18Label "
                + "WhiteBGDark20BoldCenterTextAlignmentLabel WhiteBGDark22BoldLabel WhiteBGDark24BoldLabel "
                + "WhiteBGDark30BoldLabel WhiteBGDarkLabel WhiteTextDarkerDark14Label WhiteTextDarkerDark15Label "
                + "WhiteTextDarkerDark18Label WhiteTextDarkest11BoldLabel",
            [typeof(Span)] = "Prepared14BoldLabel PrimaryBoldSpan PrimarySpan SecondaryBoldSpan WarningSecondarySpan",
            [typeof(Controls.TextNormal)] = "AgileBGDark14StartTextAlignmentLabel AshBlackLabel BlackWhite24BoldLabel "
                + "TextDarkestTextDarkerDark12Label TextDarkestTextDarkerDarkTheme16BoldStartTextAlignmentLabel "
                + "TextLightTextDarkerDark14StartTextAlignmentLabel TextMidTextDarkerDark16StartTextAlignmentLabel "
                + "White14CenterTextAlignmentLabel White22BoldCenterTextAlignment",
            [typeof(Controls.TextEmphasized)] = "TextDarkestBGDark12BoldStartTextAlignmentLabel",
            [typeof(Controls.HeaderTextLarge)] = "TextDarkestBGDark20BoldHeaderTextLarge TextDarkestBGDarkBoldHeaderTextLarge",
            [typeof(StackLayout)] = "AshBlackLayout BGLightBlackLayout BGLightTextDarkestLayout BGLightTransparentLayout "
                + "GentleTransparentLayout LovelyTextDarkest160HeightRequestLayout LovelyTextDarkestLayout "
                + "PassionMasalaHeaderLayout PleasureLayout PrimaryLayout PrimarySelectedStackLayout "
                + "SecondaryNoHighlightStackLayout SecondarySelectedStackLayout SurpriseMasalaSummaryHeaderLayout "
                + "TertiaryLayout TertiaryNoHighlightStackLayout TertiarySelectedStackLayout TransparentLayout "
                + "WhiteLayout",
            [typeof(Grid)] = "FilterBar NoHighlightGrid PrimaryGrid",
            [typeof(Frame)] = "BGMidTextDarkestFrame CardAccountFrame CardAccountNotificationFrame DepthCardAccountFrame "
                + "LovelyTextDarkestFrame Masala50OfferFrame MasalaTextDarkestCardAccountFrame NotificationFrame "
                + "PassionCareFrame PrimaryFrame SearchBarFrame SecondaryCardAccountFrame SecondaryFrame "
                + "SmileCareFrame Surprise250HeightRequestFrame TextDarkFrame TextMidTextDarkestCardAccountFrame "
                + "WhiteTransparentFilterFrame",
            [typeof(BoxView)] = "DebitCardSuccessBottom1 DebitCardSuccessTop1 DebitCardSuccessTop2 DebitCardSuccessTop3 "
                + "DetailSeparator DragHandleBoxView EmptyBoxView LineMidMasalaSeparator LuxuryBoxView "
                + "PrimaryBoxView PrimaryCardAccountObfuscationColor PrimarySeparator PrimaryTextDarkSeparator "
                + "SecondaryCardAccountObfuscationColor SecondarySeparator SelectorBoxView "
                + "TertiaryCardAccountObfuscationColor TertiarySeparator",
            [typeof(Button)] = "BlackWhiteButtonSecondary ButtonPrimarySameBothMode PrimaryActionButton SmileCareButton "
                + "TextDarkest40HeightRequestButton",
            [typeof(Controls.ButtonLink)] = "ButtonLinkSmall DataSelector14BoldButtonLink PreparedButtonLink SmileCare14ButtonLink",
            [typeof(Controls.ButtonPrimary)] = "ButtonPrimaryDisabled DoneButtonLabel",
            [typeof(Controls.ButtonSecondary)] = "ButtonSecondaryPreparedCareTransparent ButtonSecondarySameBothMode ButtonSecondarySameBothModeTransparent",
            [typeof(ContentPage)] = "GradientFailurePage GradientSuccessPage PrimarySuccessPage SecondaryContentPage",
            [typeof(ContentView)] = "PrimaryContentPage SecondaryContentView",
            [typeof(CollectionView)] = "SecondaryCollectionView TertiaryCollectionView",
            [typeof(Controls.ListView)] = "PrimaryListView",
            [typeof(ScrollView)] = "PrimaryScrollView",
            [typeof(Image)] = "ItemIcon",
            [typeof(Controls.TabControl)] = "SecondaryTabControl",
        };

        /// <summary>
        /// The table is flattened into (element, key) pairs. A pair fails when the key is absent,
        /// holds something other than a Style, or holds a Style whose TargetType the element does
        /// not derive from. Because only the failing keys are collected, the assertion lists them
        /// by name.
        /// </summary>
        [Fact]
        public void EveryKeyThePagesUseIsAStyleForItsElement()
        {
            // A new ControlStyles per test, so both tests load their dictionaries from scratch.
            var styles = new ControlStyles();

            // For example, a key listed under Grid passes if its Style targets Grid or a base such
            // as View, but fails if it targets Label. Splitting on single spaces means a doubled
            // or trailing space yields an empty key, which is checked like any other.
            var wrong = KeysByElement
                .SelectMany(pair => pair.Value.Split(' ').Select(key => (Element: pair.Key, Key: key)))
                .Where(use => !styles.TryGetValue(use.Key, out var value)
                    || !(value is Style style) || !style.TargetType.IsAssignableFrom(use.Element))
                .Select(use => use.Key);

            // The query is lazy, so the lookups actually run here, when Assert.Empty enumerates
            // it.
            Assert.Empty(wrong);
            // This guards the table itself: the keys across all element types must total 210. A
            // key added or dropped without updating the count fails here. A missing space where
            // two string pieces join would merge two keys into one, lowering the total by one as
            // well as producing a key that fails above.
            Assert.Equal(210, KeysByElement.Values.Sum(keys => keys.Split(' ').Length));
        }

        [Fact]
        public void ColorResourcesIsMergedFirstAndGivesTheStylesTheirColours()
        {
            // A new dictionary, so the merged order seen is the one the constructor sets up.
            var styles = new ControlStyles();

            // ResourceDictionaryUtilities.GetColorResources reads the first merged dictionary.
            var colors = Assert.IsType<ColorResources>(styles.MergedDictionaries.First());
            // The indexer throws if the key is missing, and the cast throws if the entry is not a
            // Style; either fails the test.
            var label = (Style)styles["TextDarkestBGDark14BoldLabel"];
            // The style's TextColor setter must hold the same value as the "TextDarkest" entry of
            // the first merged dictionary. Single also fails if the style has no TextColor setter
            // or more than one.
            Assert.Equal(colors["TextDarkest"], label.Setters.Single(s => s.Property == Label.TextColorProperty).Value);
            // Non-style resources sit in the same dictionary; only their presence is checked, and
            // the value is discarded.
            Assert.True(styles.TryGetValue("GoalAccountStatusImages", out _));
            Assert.True(styles.TryGetValue("RadioButtonControlTemplate", out _));
        }
    }
}
