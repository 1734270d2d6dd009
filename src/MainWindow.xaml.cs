/*
 * Converts one angle between decimal degrees, degrees-minutes-seconds, radians, multiples of π,
 * grads, slope percent and sine, cosine and tangent, with the phasor control as a further input.
 * Změna turns the changed field, or the phasor's angle, into degrees. NastavitHodnoty then
 * normalises that value and writes it to every field and the phasor. The změnit flag is cleared
 * while those writes run, so handler calls they cause are ignored.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;
using System.Globalization;

namespace Převody_úhlů
{
    /// <summary>
    /// Interakční logika pro MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// This is false by default and during every NastavitHodnoty run, so Změna does nothing
        /// until the first fill finishes and while the fields are being rewritten.
        /// </summary>
        bool změnit;
        public MainWindow()
        {
            InitializeComponent();
            
            // Phasor clicks go through the same handler as text edits.
            fázor.ZměnaÚhlu += Změna;
            NastavitHodnoty(0, false);
        }

        /// <summary>
        /// Nastaví jednotlivé textboxy
        /// </summary>
        /// <param name="stupněDes">stupně v desetinném formátu</param>
        /// <param name="změnaFázorem">true pokud se hodnota změní pomocí fázoru</param>
        void NastavitHodnoty(double stupněDes, bool změnaFázorem)
        {
            změnit = false;
            // C# % keeps the dividend's sign, hence the correction: -30 stays -30 and then becomes
            // 330, while 725 gives 5.
            stupněDes = stupněDes % 360;
            if (stupněDes < 0)
                stupněDes += 360;

            // A focused field is the one being typed into, so it is not overwritten mid-edit; a
            // phasor change rewrites all fields.
            if (!this.stupněDes.IsFocused || změnaFázorem)
                this.stupněDes.Text = stupněDes.ToString();
            // Whole seconds of the value, rounded to 9 places before the floor so that float error
            // cannot take a second away, then split, e.g. 12.51 -> 45036" = 12° 30' 36".
            double celkemVteřin = Math.Floor(Math.Round(stupněDes * 3600, 9));
            int stupně = (int)Math.Floor(celkemVteřin / 3600);

            int minuty = (int)Math.Floor(celkemVteřin / 60 % 60);

            int vteřiny = (int)Math.Floor(celkemVteřin % 60);

            if (!this.stupně.IsFocused || změnaFázorem)
            {
                // A negative whole-degree count makes each of the three fields show the
                // not-a-number text instead of its part.
                if (stupně < 0)
                    this.stupně.Text = "Není číslo";
                else
                    this.stupně.Text = stupně.ToString();
            }
            if (!this.minuty.IsFocused || změnaFázorem)
            {
                if (stupně < 0)
                    this.minuty.Text = "Není číslo";
                else
                    this.minuty.Text = minuty.ToString();
            }
            if (!this.vteřiny.IsFocused || změnaFázorem)
            {
                if (stupně < 0)
                    this.vteřiny.Text = "Není číslo";
                else
                    this.vteřiny.Text = vteřiny.ToString();
            }
            if (!this.radiány.IsFocused || změnaFázorem)
                this.radiány.Text = ((stupněDes * Math.PI) / 180).ToString();
            if (!this.radiányPí.IsFocused || změnaFázorem)
                this.radiányPí.Text = (stupněDes / 180).ToString();
            if (!this.grádyDes.IsFocused || změnaFázorem)
                this.grádyDes.Text = ((stupněDes * 10) / 9).ToString();
            // A full turn is 400 grads, so degrees are multiplied by 10/9; for example, 100° gives
            // 111.11..., shown as 111 grads and 11.11... centigrads (the fractional part times
            // 100).
            if (!this.grády.IsFocused || změnaFázorem)
                this.grády.Text = Math.Floor((stupněDes * 10) / 9).ToString();
            if (!this.centiGrády.IsFocused || změnaFázorem)
                this.centiGrády.Text = ((stupněDes * 10) / 9 % 1 * 100).ToString();
            if (!this.procenta.IsFocused || změnaFázorem)
            {
                // Exact multiples of 90° get fixed texts, because the float formulas give values
                // like Sin(π) ≈ 1.2e-16 and a huge finite Tan(π/2) instead of 0 and no value.
                // Slope percent is tan × 100, so 45° gives 100.
                if (stupněDes == 0 || stupněDes == 180)
                    this.procenta.Text = "0";
                else if (stupněDes == 90 || stupněDes == 270)
                    this.procenta.Text = "Není číslo";
                else
                    this.procenta.Text = (Math.Tan(stupněDes * Math.PI / 180) * 100).ToString();
            }
            if (!this.sinus.IsFocused || změnaFázorem)
            {
                if (stupněDes == 0 || stupněDes == 180)
                    this.sinus.Text = "0";
                else if (stupněDes == 90)
                    this.sinus.Text = "1";
                else if (stupněDes == 270)
                    this.sinus.Text = "-1";
                else
                    this.sinus.Text = Math.Sin(stupněDes * Math.PI / 180).ToString();
            }
            if (!this.cosinus.IsFocused || změnaFázorem)
            {
                if (stupněDes == 90 || stupněDes == 270)
                    this.cosinus.Text = "0";
                else if (stupněDes == 0)
                    this.cosinus.Text = "1";
                else if (stupněDes == 180)
                    this.cosinus.Text = "-1";
                else
                    this.cosinus.Text = Math.Cos(stupněDes * Math.PI / 180).ToString();
            }
            if (!this.tangens.IsFocused || změnaFázorem)
            {
                if (stupněDes == 0 || stupněDes == 180)
                    this.tangens.Text = "0";
                else if (stupněDes == 90 || stupněDes == 270)
                    this.tangens.Text = "Není číslo";
                else
                    this.tangens.Text = Math.Tan(stupněDes * Math.PI / 180).ToString();
            }
            // The Úhel setter redraws but raises no ZměnaÚhlu, so this cannot loop back into
            // Změna.
            fázor.Úhel = stupněDes;
            změnit = true;
        }
        /// <summary>
        /// Pokud je změněna hodnota v textu
        /// </summary>
        void Změna(object sender, EventArgs e)
        {
            if (změnit)
            {
                // textBox is null when the phasor raised the event, which is why the string sender
                // is tested first.
                TextBox textBox = sender as TextBox;
                double deg = 0;
                bool change = false;
                string oddělovač = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                try
                {
                    // Setting change to true makes NastavitHodnoty rewrite even the focused field,
                    // since the new value did not come from typing.
                    if (sender is string && (string)sender == "fázor")
                    {
                        deg = fázor.Úhel;
                        change = true;
                    }
                    else if (textBox.Name == stupněDes.Name)
                    {
                        // Dots are turned into the culture's decimal separator, so a dot is read as
                        // a decimal point under any culture; the whole-degree field is parsed without it.
                        deg = double.Parse(stupněDes.Text.Replace(".", oddělovač));
                    }
                    else if (textBox.Name == stupně.Name || textBox.Name == minuty.Name || textBox.Name == vteřiny.Name)
                    {
                        // Editing any of the three parts re-reads all three; for example, 12, 30
                        // and 36 give 12 + 0.5 + 0.01 = 12.51°.
                        deg = double.Parse(stupně.Text) + double.Parse(minuty.Text.Replace(".", oddělovač)) / 60 + double.Parse(vteřiny.Text.Replace(".", oddělovač)) / 3600;
                    }
                    else if (textBox.Name == radiány.Name)
                    {
                        deg = double.Parse(radiány.Text.Replace(".", oddělovač)) * 180 / Math.PI;
                    }
                    else if (textBox.Name == radiányPí.Name)
                    {
                        deg = double.Parse(radiányPí.Text.Replace(".", oddělovač)) * 180;
                    }
                    else if (textBox.Name == grádyDes.Name)
                    {
                        deg = double.Parse(grádyDes.Text.Replace(".", oddělovač)) * 9 / 10;
                    }
                    else if (textBox.Name == grády.Name || textBox.Name == centiGrády.Name)
                    {
                        // Grads and centigrads are paired the same way: 111 and 11.11 give
                        // 111.1111 × 9/10 = 100°.
                        deg = (double.Parse(grády.Text.Replace(".", oddělovač)) + double.Parse(centiGrády.Text.Replace(".", oddělovač)) / 100) * 9 / 10;
                    }
                    else if (textBox.Name == procenta.Name)
                    {
                        // This inverts the slope formula: 100 gives atan(1) = 45°.
                        deg = Math.Atan(double.Parse(procenta.Text.Replace(".", oddělovač)) / 100) * 180 / Math.PI;
                    }
                    else if (textBox.Name == sinus.Name)
                    {
                        // Asin returns −90° to 90°, so 0.5 gives 30° and never 150°; Acos and Atan
                        // below likewise return one branch each (0° to 180° and −90° to 90°).
                        deg = Math.Asin(double.Parse(sinus.Text.Replace(".", oddělovač))) * 180 / Math.PI;
                    }
                    else if (textBox.Name == cosinus.Name)
                    {
                        deg = Math.Acos(double.Parse(cosinus.Text.Replace(".", oddělovač))) * 180 / Math.PI;
                    }
                    else if (textBox.Name == tangens.Name)
                    {
                        deg = Math.Atan(double.Parse(tangens.Text.Replace(".", oddělovač))) * 180 / Math.PI;
                    }
                }
                catch
                {
                    // A failed parse, such as an empty field or a half-typed number, leaves every
                    // other field and the phasor unchanged.
                    return;
                }
                NastavitHodnoty(deg, change);
            }
        }

        private void Odkaz(object sender, RoutedEventArgs e)
        {
            Process.Start("http://www.autor.example/");
        }
    }
}
