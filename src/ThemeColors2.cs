/*
 * Fills a theme's color table once, in the constructor, by assigning color members that this class
 * inherits rather than declares. Three sources are used. The first block passes each member's
 * current value through ConvertColor and stores the result back. Most of the rest parse a string
 * fetched from Resources2.GetString by a numeric key, and a few are fixed Color values, some with
 * an explicit alpha from Color.FromArgb. Many keys recur, so members that share a key read the
 * same resource string.
 */
using System.Drawing;

/// <summary>
/// The class adds nothing but its constructor, so what it contributes is the set of values assigned
/// there.
/// </summary>
internal sealed class ThemeColors2 : ResourceBase
{
    /// <summary>
    /// Each statement's arguments name only the member it writes or a resource key, so no statement
    /// feeds another through those arguments.
    /// </summary>
    public ThemeColors2()
    {
        // The base constructor runs before this body, so each member read here holds whatever the
        // base set, and the ConvertColor result replaces it. This pattern covers the Background,
        // BodyBackground, BodyBorder and BodyDisabledBackground groups and the first three
        // BodyDisabledBorder members.
        BackgroundColorAlternative = ConvertColor(BackgroundColorAlternative);
        BackgroundColorDeskTop = ConvertColor(BackgroundColorDeskTop);
        BackgroundColorGradientBegin = ConvertColor(BackgroundColorGradientBegin);
        BackgroundColorGradientEnd = ConvertColor(BackgroundColorGradientEnd);
        BackgroundColorLight = ConvertColor(BackgroundColorLight);
        BackgroundColorDark = ConvertColor(BackgroundColorDark);
        BodyBackgroundColorAlternative = ConvertColor(BodyBackgroundColorAlternative);
        BodyBackgroundColorDark = ConvertColor(BodyBackgroundColorDark);
        BodyBackgroundColorDeskTop = ConvertColor(BodyBackgroundColorDeskTop);
        BodyBackgroundColorGradientBegin = ConvertColor(BodyBackgroundColorGradientBegin);
        BodyBackgroundColorGradientEnd = ConvertColor(BodyBackgroundColorGradientEnd);
        BodyBackgroundColorLight = ConvertColor(BodyBackgroundColorLight);
        BodyBorderColorAlternative = ConvertColor(BodyBorderColorAlternative);
        BodyBorderColorDark = ConvertColor(BodyBorderColorDark);
        BodyBorderColorDeskTop = ConvertColor(BodyBorderColorDeskTop);
        BodyBorderColorGradientBegin = ConvertColor(BodyBorderColorGradientBegin);
        BodyBorderColorGradientEnd = ConvertColor(BodyBorderColorGradientEnd);
        BodyBorderColorLight = ConvertColor(BodyBorderColorLight);
        BodyDisabledBackgroundColorAlternative = ConvertColor(BodyDisabledBackgroundColorAlternative);
        BodyDisabledBackgroundColorDark = ConvertColor(BodyDisabledBackgroundColorDark);
        BodyDisabledBackgroundColorDeskTop = ConvertColor(BodyDisabledBackgroundColorDeskTop);
        BodyDisabledBackgroundColorGradientBegin = ConvertColor(BodyDisabledBackgroundColorGradientBegin);
        BodyDisabledBackgroundColorGradientEnd = ConvertColor(BodyDisabledBackgroundColorGradientEnd);
        BodyDisabledBackgroundColorLight = ConvertColor(BodyDisabledBackgroundColorLight);
        BodyDisabledBorderColorAlternative = ConvertColor(BodyDisabledBorderColorAlternative);
        BodyDisabledBorderColorDark = ConvertColor(BodyDisabledBorderColorDark);
        BodyDisabledBorderColorDeskTop = ConvertColor(BodyDisabledBorderColorDeskTop);
        // From here on each member is overwritten from a resource string instead of being
        // converted, so any value the base set for it is discarded. GradientBegin and Light of
        // this group read the same key.
        BodyDisabledBorderColorGradientBegin = ParseColor(Resources2.GetString(-855412985));
        BodyDisabledBorderColorGradientEnd = ParseColor(Resources2.GetString(-855412975));
        BodyDisabledBorderColorLight = ParseColor(Resources2.GetString(-855412985));
        BodyDisabledLabelColorAlternative = ParseColor(Resources2.GetString(-855412893));
        BodyDisabledLabelColorDark = ParseColor(Resources2.GetString(-855412867));
        BodyDisabledLabelColorDeskTop = ParseColor(Resources2.GetString(-855412913));
        BodyDisabledLabelColorGradientBegin = ParseColor(Resources2.GetString(-855412903));
        BodyDisabledLabelColorGradientEnd = ParseColor(Resources2.GetString(-855413077));
        BodyDisabledLabelColorLight = ParseColor(Resources2.GetString(-855411229));
        BodyHottrackBackgroundColorAlternative1 = ParseColor(Resources2.GetString(-855411239));
        // Alternative2 is opaque white. Together with Dark below and DeskTop further down, it is
        // one of three hot-track background members set to fixed colors instead of resource
        // values.
        BodyHottrackBackgroundColorAlternative2 = Color.White;
        BodyHottrackBackgroundColorDark = Color.Black;
        BodyHottrackBackgroundColorGradientBegin = ParseColor(Resources2.GetString(-855413083));
        BodyHottrackBackgroundColorGradientEnd = ParseColor(Resources2.GetString(-855413065));
        BodyHottrackBorderColorAlternative = ParseColor(Resources2.GetString(-855413119));
        BodyHottrackBorderColorDeskTop = ParseColor(Resources2.GetString(-855413101));
        BodyHottrackBorderColorGradientBegin = ParseColor(Resources2.GetString(-855413011));
        BodyHottrackBorderColorGradientEnd = ParseColor(Resources2.GetString(-855412993));
        BodyHottrackBackgroundColorDeskTop = Color.White;
        BodyHottrackBorderColorLight = ParseColor(Resources2.GetString(-855413047));
        BodyHottrackLabelColorAlternative = ParseColor(Resources2.GetString(-855411401));
        BodyHottrackLabelColorDark = ParseColor(Resources2.GetString(-855413029));
        // Color.FromArgb with a base color keeps its red, green and blue and sets only the alpha,
        // so this is white at 100 of 255, about 39 percent opaque.
        BodyHottrackBackgroundColorLight = Color.FromArgb(100, Color.White);
        // Any alpha in the parsed color is replaced by 102 of 255, about 40 percent. The same key
        // supplies MenuItemPanelBorderColor at its parsed alpha.
        BodyHottrackBorderColorDark = Color.FromArgb(102, ParseColor(Resources2.GetString(-855412817)));
        BodyHottrackLabelColorDeskTop = ParseColor(Resources2.GetString(-855413035));
        BodyHottrackLabelColorGradientBegin = ParseColor(Resources2.GetString(-855413209));
        BodyHottrackLabelColorGradientEnd = ParseColor(Resources2.GetString(-855413199));
        BodyHottrackLabelColorLight = ParseColor(Resources2.GetString(-855413245));
        BodyLabelColorAlternative = ParseColor(Resources2.GetString(-855413219));
        BodyLabelColorDark = ParseColor(Resources2.GetString(-855413137));
        BodyLabelColorDeskTop = ParseColor(Resources2.GetString(-855411535));
        BodyLabelColorGradientBegin = ParseColor(Resources2.GetString(-855411581));
        BodyLabelColorGradientEnd = ParseColor(Resources2.GetString(-855411555));
        BodyLabelColorLight = ParseColor(Resources2.GetString(-855411473));
        BodyPressedBackgroundColorAlternative = ParseColor(Resources2.GetString(-855411463));
        BodyPressedBackgroundColorDark = ParseColor(Resources2.GetString(-855411509));
        BodyPressedBackgroundColorDeskTop = ParseColor(Resources2.GetString(-855411515));
        BodyPressedBackgroundColorGradientBegin = ParseColor(Resources2.GetString(-855411497));
        BodyPressedBackgroundColorGradientEnd = ParseColor(Resources2.GetString(-855411679));
        BodyPressedBackgroundColorLight = ParseColor(Resources2.GetString(-855411661));
        BodyPressedBorderColorAlternative = ParseColor(Resources2.GetString(-855411699));
        BodyPressedBorderColorDark = ParseColor(Resources2.GetString(-855411681));
        BodyPressedBorderColorDeskTop = ParseColor(Resources2.GetString(-855411607));
        BodyPressedBorderColorGradientBegin = ParseColor(Resources2.GetString(-855411589));
        BodyPressedBorderColorGradientEnd = ParseColor(Resources2.GetString(-855411595));
        BodyPressedBorderColorLight = ParseColor(Resources2.GetString(-855411641));
        BodyPressedLabelColorAlternative = ParseColor(Resources2.GetString(-855411631));
        BodyPressedLabelColorDark = ParseColor(Resources2.GetString(-855413853));
        BodyPressedLabelColorDeskTop = ParseColor(Resources2.GetString(-855413827));
        BodyPressedLabelColorGradientBegin = ParseColor(Resources2.GetString(-855413873));
        // These two read the same keys as BodyPressedBorderColorGradientEnd and
        // BodyPressedBorderColorLight, so each label color matches the border color of the same
        // style.
        BodyPressedLabelColorGradientEnd = ParseColor(Resources2.GetString(-855411595));
        BodyPressedLabelColorLight = ParseColor(Resources2.GetString(-855411641));
        HeadingBackgroundColor = ParseColor(Resources2.GetString(-855413863));
        HeadingBorderColor = ParseColor(Resources2.GetString(-855413781));
        HeadingDeskTopColor = ParseColor(Resources2.GetString(-855413127));
        // Mouse-down and mouse-over use translucent white, at alpha 51 and 64 of 255, about 20 and
        // 25 percent.
        HeadingDeskTopMouseDown = Color.FromArgb(51, Color.White);
        HeadingDeskTopMouseOver = Color.FromArgb(64, Color.White);
        // This reuses the HeadingDeskTopColor key with alpha 38 of 255, about 15 percent, so the
        // selected state is a faint tint of that color.
        HeadingDeskTopSelected = Color.FromArgb(38, ParseColor(Resources2.GetString(-855413127)));
        HeadingLabelColor = ParseColor(Resources2.GetString(-855413173));
        HeadingLabelMouseOverColor = ParseColor(Resources2.GetString(-855413179));
        HeadingLabelDisabledColor = ParseColor(Resources2.GetString(-855413161));
        MenuBackgroundColor = ParseColor(Resources2.GetString(-855413343));
        MenuBorderColor = ParseColor(Resources2.GetString(-855413325));
        MenuSeparatorColor = ParseColor(Resources2.GetString(-855413363));
        MenuItemLabelColor = ParseColor(Resources2.GetString(-855414007));
        MenuItemDisabledLabelColor = ParseColor(Resources2.GetString(-855413989));
        MenuItemMouseOverLabelColor = ParseColor(Resources2.GetString(-855413995));
        MenuItemBorderColor = ParseColor(Resources2.GetString(-855413913));
        MenuItemMouseOverBorderColor = ParseColor(Resources2.GetString(-855413903));
        MenuItemPressedBorderColor = ParseColor(Resources2.GetString(-855413949));
        MenuItemBackgroundColor = ParseColor(Resources2.GetString(-855413923));
        MenuItemMouseOverBackgroundColor = ParseColor(Resources2.GetString(-855414097));
        // The pressed background reads the same key as MenuItemMouseOverBorderColor, and
        // ScrollBarArrowColor uses that key too.
        MenuItemPressedBackgroundColor = ParseColor(Resources2.GetString(-855413903));
        MenuItemPanelBackgroundColor = ParseColor(Resources2.GetString(-855413345));
        // The panel label and the panel disabled label below both use the key of
        // MenuItemMouseOverLabelColor, so the two panel labels get the same color.
        MenuItemPanelLabelColor = ParseColor(Resources2.GetString(-855413995));
        MenuItemPanelBorderColor = ParseColor(Resources2.GetString(-855412817));
        MenuItemPanelDisabledLabelColor = ParseColor(Resources2.GetString(-855413995));
        MenuItemPanelSeparatorColor = ParseColor(Resources2.GetString(-855412841));
        MenuItemPanelShadowColor = ParseColor(Resources2.GetString(-855413271));
        // Both gradient ends read one key, so the panel gradient starts and ends on the same
        // color. MenuItemPanelPressedLabelColor uses this key as well.
        MenuItemPanelColorGradientBegin = ParseColor(Resources2.GetString(-855414255));
        MenuItemPanelColorGradientEnd = ParseColor(Resources2.GetString(-855414255));
        MenuItemPanelColorBorder = ParseColor(Resources2.GetString(-855414231));
        // This opaque literal is given as alpha, red, green and blue. It is the only member here
        // set from numeric RGB values rather than a resource string or a named color.
        MenuItemPanelMouseOverColorGradientBegin = Color.FromArgb(255, 181, 190, 206);
        MenuItemPanelMouseOverColorGradientEnd = ParseColor(Resources2.GetString(-855414067));
        MenuItemPanelMouseOverColorBorder = ParseColor(Resources2.GetString(-855414049));
        MenuItemPanelMouseOverLabelColor = ParseColor(Resources2.GetString(-855413253));
        // The pressed gradient also takes both ends from one key.
        MenuItemPanelPressedColorGradientBegin = ParseColor(Resources2.GetString(-855414213));
        MenuItemPanelPressedColorGradientEnd = ParseColor(Resources2.GetString(-855414213));
        // The pressed border reads the key of MenuItemPanelColorBorder, which
        // ToolTipSeparatorColor also uses.
        MenuItemPanelPressedColorBorder = ParseColor(Resources2.GetString(-855414231));
        MenuItemPanelPressedLabelColor = ParseColor(Resources2.GetString(-855414255));
        ScrollBarBackgroundColor = ParseColor(Resources2.GetString(-855410979));
        // Thumb and button gradients use the same pair of keys, so they begin and end on matching
        // colors.
        ScrollBarThumbColorGradientBegin = ParseColor(Resources2.GetString(-855413259));
        ScrollBarThumbColorGradientEnd = ParseColor(Resources2.GetString(-855413305));
        ScrollBarButtonColorGradientBegin = ParseColor(Resources2.GetString(-855413259));
        ScrollBarButtonColorGradientEnd = ParseColor(Resources2.GetString(-855413305));
        // The scroll bar, thumb and button borders share one key.
        ScrollBarBorderColor = ParseColor(Resources2.GetString(-855413295));
        ScrollBarThumbBorderColor = ParseColor(Resources2.GetString(-855413295));
        ScrollBarButtonBorderColor = ParseColor(Resources2.GetString(-855413295));
        ScrollBarArrowColor = ParseColor(Resources2.GetString(-855413903));
        // This and the next four tooltip members read the key of MenuItemPanelColorGradientBegin,
        // so background, border, label and shadow resolve to one string.
        ToolTipBackgroundColorGradientBegin = ParseColor(Resources2.GetString(-855414255));
        ToolTipBackgroundColorGradientEnd = ParseColor(Resources2.GetString(-855414255));
        ToolTipBorderColor = ParseColor(Resources2.GetString(-855414255));
        ToolTipLabelColor = ParseColor(Resources2.GetString(-855414255));
        ToolTipShadowColor = ParseColor(Resources2.GetString(-855414255));
        // The separator takes the key of MenuItemPanelColorBorder instead, which sets it apart
        // from the other tooltip members.
        ToolTipSeparatorColor = ParseColor(Resources2.GetString(-855414231));
    }
}
