/*
 * Keeps one numbered colour and writes it to a registry key. Each channel property reads from
 * Colour, and setting a channel rebuilds Colour from all three channels. SetRegKey stores the
 * result as a string value.
 */
using Microsoft.Win32;
using System;
using System.Drawing;

namespace Ixvivel.RdpManager.Protocol.Putty
{
    [Serializable]
    public class PuttyColour
    {
        public string Name { get; set; }
        public Color Colour { get; set; }
        public int Red
        {
            get
            {
                return Colour.R;
            }
            set
            {
                // The three-argument FromArgb sets alpha to 255 and throws for a channel outside 0
                // to 255; the same holds for Green and Blue.
                Colour = Color.FromArgb(value, this.Green, this.Blue);
            }
        }
        public int Green
        {
            get
            {
                return Colour.G;
            }
            set
            {
                Colour = Color.FromArgb(this.Red, value, this.Blue);
            }
        }
        public int Blue
        {
            get
            {
                return Colour.B;
            }
            set
            {
                Colour = Color.FromArgb(this.Red, this.Green, value);
            }
        }
        public int Id { get; set; }
        public void SetRegKey(RegistryKey key)
        {
            // For Id 3 and colour (255,128,0), this writes the string value Colour3 = "255,128,0".
            key.SetValue
                (
                    string.Format("Colour{0}", Id),
                    this.ToRgbString(),
                    RegistryValueKind.String
                );
        }
        private string ToRgbString()
        {
            return string.Format
                (
                    "{0},{1},{2}",
                    Colour.R,
                    Colour.G,
                    Colour.B
                );
        }
    }
}
