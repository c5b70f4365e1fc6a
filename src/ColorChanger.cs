/*
 * Maps a number to an RGB color using two logistic curves: red falls as cc grows and blue rises,
 * while green is what shifted red and blue curves leave of 1. Two helpers change an existing
 * color: one sets its alpha, and one scales each channel's distance from the channel mean.
 */
using System;
using System.Windows.Forms;

namespace symmetry
{
    public class ColorChanger
    {
        public ColorChanger()
        {

        }

        public System.Drawing.Color colorize(double cc)
        {


            double modra = 0;
            double rdeca = 0;
            double srednja = 0;

            modra = bluefunc(cc);
            rdeca = redfunc(cc);
            // For cc 0.5, red is 0.5 and blue is 0.269. Green is 1 - 0.072 - 0.076 = 0.852, which
            // gives (127, 217, 68) after truncation.
            srednja = 1 - Math.Pow(redfunc(cc + 0.1), 2) - bluefunc(cc - 0.15);
            return System.Drawing.Color.FromArgb((int)(rdeca * 255), (int)(srednja * 255), (int)(modra * 255));
        }

        private double bluefunc(double cc)
        {
            return (1 / (1 + Math.Exp(-10 * (cc - 0.6))));

        }

        private double redfunc(double cc)
        {
            return (1 / (1 + Math.Exp(10 * (cc - 0.5))));
        }

        public System.Drawing.Color svetlost(System.Drawing.Color c, double svet)
        {
            // svet from 0 to 1 becomes the alpha channel, and R, G and B are kept.
            c = System.Drawing.Color.FromArgb((int)(255 * svet), c.R, c.G, c.B);

            return c;
        }

        public System.Drawing.Color saturacija(System.Drawing.Color c, double saturacija)
        {

            double srednja=0;
            srednja = (c.R +c.B +c.G) / 3;
            c = System.Drawing.Color.FromArgb((int)(srednja+(c.R-srednja)*saturacija),(int)(srednja + (c.G -srednja)  *saturacija), (int)(srednja + (c.B -srednja)  * saturacija));
           
            return c;
        }

        public double colorToDouble(System.Drawing.Color c)
        {
            double number=0;
            number = (-(c.ToArgb() / 1777216) * 2) - 1;
            return number;
        }
    }

}
