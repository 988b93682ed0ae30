// Stand-in for the Infragistics WinForms controls (a commercial UI library that can't be had here):
// the shared Infragistics.Win types the program uses (Appearance, value lists and the styling enums).
// Appearance settings only style the real controls; here they are held and, where noted, ignored.
using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.Win
{
    public enum DefaultableBoolean { Default, True, False }
    public enum UIElementBorderStyle { Default, None, Solid, Dotted }
    public enum UIElementButtonStyle { Default, FlatBorderless }
    public enum GradientStyle { Default, None, Horizontal, Vertical, Elliptical }
    public enum GradientAlignment { Default, Element }
    public enum TextTrimming { Default, EllipsisCharacter }
    public enum HeaderStyle { Default, WindowsXPCommand, XPThemed }
    public enum ButtonDisplayStyle { Always, OnMouseEnter }
    public enum AutoCompleteMode { Default, None }
    public enum ImageBackgroundStyle { Default, Stretched }
    public enum HAlign { Default, Left, Center, Right }
    public enum VAlign { Default, Top, Middle, Bottom }

    /// <summary>Font settings of an appearance (a target of ApplyResources only).</summary>
    public class FontData { }

    /// <summary>Styling of a control or grid element; held, and used by UltraButton for its image.</summary>
    public class Appearance
    {
        private FontData mFontData = new FontData();
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public Color BorderColor { get; set; }
        public Color ForeColor { get; set; }
        public GradientStyle BackGradientStyle { get; set; }
        public GradientAlignment BackGradientAlignment { get; set; }
        public TextTrimming TextTrimming { get; set; }
        public Image ImageBackground { get; set; }
        public ImageBackgroundStyle ImageBackgroundStyle { get; set; }
        public HAlign ImageHAlign { get; set; }
        public VAlign ImageVAlign { get; set; }
        public FontData FontData { get { return mFontData; } }
        public string ForceApplyResources { get; set; }
    }

    /// <summary>A condition for value based appearances (accepted, not evaluated).</summary>
    public interface ICondition { }

    /// <summary>Appearances chosen by conditions on a cell value (accepted, not evaluated).</summary>
    public class ConditionValueAppearance
    {
        public ConditionValueAppearance(ICondition[] conditions, Appearance[] appearances) { }
    }

    /// <summary>One entry of a value list: the stored value and the text shown for it.</summary>
    public class ValueListItem
    {
        public ValueListItem(object dataValue, string displayText) { DataValue = dataValue; DisplayText = displayText; }
        public object DataValue { get; set; }
        public string DisplayText { get; set; }
        public override string ToString() { return DisplayText; }
    }

    public class ValueListItemsCollection : List<ValueListItem>
    {
        public ValueListItem Add(object dataValue, string displayText)
        {
            ValueListItem item = new ValueListItem(dataValue, displayText);
            base.Add(item);
            return item;
        }
    }

    /// <summary>A list of values a grid column offers in its drop-down.</summary>
    public class ValueList
    {
        private ValueListItemsCollection mItems = new ValueListItemsCollection();
        public ValueListItemsCollection ValueListItems { get { return mItems; } }
    }
}
