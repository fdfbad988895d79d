using System;
using System.Drawing;
namespace SideBar
{
    internal class Worm
    {
        //WormGraphic functions
        static Random RAND = new Random((int)DateTime.Now.Ticks);
        int x, y, dir, steps;
        Bitmap bmp;
        Color high, low;
        public float value;
        public Worm(Bitmap bmp, Color high, Color low)
        {
            this.bmp = bmp;
            x = RAND.Next(bmp.Width);
            y = RAND.Next(bmp.Height);
            steps = RAND.Next(30);
            dir = RAND.Next(4);
            this.high = high;
            this.low = low;
            value = (float)RAND.NextDouble();
        }
        public void Update()
        {
            int red = (int)((float)high.R * value + (float)low.R * (1f - value));
            int gre = (int)((float)high.G * value + (float)low.G * (1f - value));
            int blu = (int)((float)high.B * value + (float)low.B * (1f - value));
            Color c = Color.FromArgb(255, red, gre, blu);
            for (int a = 0; a < 2; a++)
            {
                //move in one of 4 directions
                if (dir == 0) x++;
                else if (dir == 1) x--;
                else if (dir == 2) y++;
                else if (dir == 3) y--;
                //wrap around
                if (x < 0) x += bmp.Width;
                if (x >= bmp.Width) x -= bmp.Width;
                if (y < 0) y += bmp.Height;
                if (y >= bmp.Height) y -= bmp.Height;
                bmp.SetPixel(x, y, c);
            }
            value += (float)RAND.NextDouble() * 0.2f - 0.1f;
            if (value < 0) value = 0;
            if (value > 1f) value = 1f;
            //randomly change direction to a perpendicular one
            if (steps-- <= 0)
            {
                steps = RAND.Next(15) + RAND.Next(15) + 5;
                if (dir < 2)
                    dir = RAND.Next(2) + 2;
                else dir = RAND.Next(2);
            }
        }
    }
}
