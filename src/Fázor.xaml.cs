/*
 * Draws an angle in degrees as a sector and an arrow on a circle centred at 81,81, and lets the
 * user pick a new angle with the mouse. Setting Úhel rebuilds the paths. Moving the pointer draws
 * a whole-degree preview, and a click stores that preview angle and raises ZměnaÚhlu so the owner
 * can read Úhel back.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Převody_úhlů
{
    /// <summary>
    /// Interakční logika pro Fázor.xaml
    /// </summary>
    public partial class Fázor : UserControl
    {
        public delegate void Změna(object sender, EventArgs e);
        public event Změna ZměnaÚhlu;

        double úhel;
        double novýÚhel;

        public Fázor()
        {
            InitializeComponent();
            Úhel = 0;
        }

        /// <summary>
        /// Getter a setter pro úhel
        /// </summary>
        public double Úhel
        {
            get
            {
                return úhel;
            }
            set
            {
                if (double.IsNaN(value))
                    value = 0;
                úhel = value;

                double rad = úhel / 180 * Math.PI;

                // Angles run counterclockwise from the right edge. Y is subtracted because screen
                // Y grows downward, the large-arc flag is set past 180°, and commas become dots so
                // the path parser reads decimals under any culture. For example, 90° ends the arc
                // at about 81,1.
                oblouk.Data = Geometry.Parse("M161,81 A80,80,45," + (úhel > 180 ? 1 : 0) + ",0," + (81 + Math.Cos(rad) * 80).ToString().Replace(',', '.') + "," + (81 - Math.Sin(rad) * 80).ToString().Replace(',', '.') + " L81,81 Z");
                šipka.Data = Geometry.Parse("M111,81 A30,30,45," + (úhel > 180 ? 1 : 0) + ",0," + (81 + Math.Cos(rad) * 30).ToString().Replace(',', '.') + "," + (81 - Math.Sin(rad) * 30).ToString().Replace(',', '.'));

                otočeníŠipky.Angle = -úhel;
                // The arrowhead shows from 10° on; rounding first lets a value like 9.9999999
                // count as 10.
                if (Math.Round(úhel, 5) % 360 >= 10)
                    konecŠipky.Opacity = 1;
                else
                    konecŠipky.Opacity = 0;
            }
        }

        /// <summary>
        /// Při pohybu myší
        /// </summary>
        private void PohybMyši(object sender, MouseEventArgs e)
        {
            Point souřadnice = e.GetPosition(sender as IInputElement);

            souřadnice.X -= 81;
            souřadnice.Y -= 81;

            // Atan covers only ±90°, so points in the left half get 180 added and negative
            // right-half results get 360 added; an offset of -40,-40 gives -45 + 180 = 135°.
            novýÚhel = Math.Floor(Math.Atan(-souřadnice.Y / souřadnice.X) / Math.PI * 180);
            if (souřadnice.X < 0)
            {
                novýÚhel += 180;
            }
            else if (novýÚhel < 0)
            {
                novýÚhel += 360;
            }
            double rad = novýÚhel / 180 * Math.PI;
            označení.Data = Geometry.Parse("M161,81 A80,80,45," + (novýÚhel > 180 ? 1 : 0) + ",0," + (81 + Math.Cos(rad) * 80).ToString().Replace(',', '.') + "," + (81 - Math.Sin(rad) * 80).ToString().Replace(',', '.') + " L81,81 Z");
            označení.Opacity = 1;
        }

        /// <summary>
        /// Pokud odjede z fázoru
        /// </summary>
        private void OdjetíMyši(object sender, MouseEventArgs e)
        {
            označení.Opacity = 0;
        }
        
        /// <summary>
        /// Pokud klikne myší
        /// </summary>
        private void Kliknuto(object sender, MouseButtonEventArgs e)
        {
            úhel = novýÚhel;
            if (ZměnaÚhlu != null)
                ZměnaÚhlu("fázor", EventArgs.Empty);
        }
    }
}
