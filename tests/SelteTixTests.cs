/*
 * Tests two SelteTix controls on the UI thread through App.Ui, reading private marker state by
 * reflection via App.Get: a Map keeps a marker only for a child it finds by name, and a ButtonBlue
 * changes its text colour when disabled.
 */
using System.Collections;
using System.Drawing;
using SelteTix;
using Xunit;

/// <summary>
/// The SelteTix controls PELMENIX draws with.
/// </summary>
[Collection("App")]
public class SelteTixTests
{
    [Fact]
    public void MapMarkerSurroundsItsNamedControlAndIgnoresUnknownNames()
    {
        App.Ui(delegate ()
        {
            using (Map map = new Map())
            {
                ButtonBlue arm = new ButtonBlue();
                arm.Name = "buttonArm";
                arm.Bounds = new Rectangle(380, 192, 120, 32);
                map.Controls.Add(arm);
                map.AddMarker("buttonArm", Color.Red);
                // No child has this name, so the table should still hold one entry.
                map.AddMarker("buttonNone", Color.Red);

                Hashtable markers = (Hashtable)App.Get(map, "_marker_rect_table");
                Assert.Equal(1, markers.Count);
                // The marker must enclose the button's bounds, from (380,192) to (500,224).
                RectangleF marker = (RectangleF)App.Get(markers["buttonArm"], "rect");
                Assert.True(marker.Contains(arm.Bounds));
            }
        });
    }

    [Fact]
    public void ButtonTakesItsDisabledLookAndBack()
    {
        App.Ui(delegate ()
        {
            ButtonBlue button = new ButtonBlue();
            button.Enabled = false;
            Assert.Equal(Color.FromArgb(146, 122, 93), button.ForeColor);
            // Re-enabling should restore black text.
            button.Enabled = true;
            Assert.Equal(Color.Black, button.ForeColor);
        });
    }
}
