/*
 * Keeps the static state of a needle gauge: a dial bitmap rescaled to 329 by 333 pixels, a hand
 * bitmap, drawing surfaces and the angles the needle moves between.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using FlowPulsePC.Properties;

namespace FlowPulsePC
{
    public static class FlowSpeedo
    {
        public static Rectangle DrawingRectangle;
        public static bool AnimationAllowed = false;
        public static Graphics surface;
        public static bool firsttime;
        public static Image img1 = new Bitmap(Resources.speedometer_MF_0_6, 329, 333);
        public static Image hand = new Bitmap(Resources.MinuteHand);
        public static double StartAngle = 235, AngleRange = 250;
        /// <summary>
        /// Static initializers run in textual order, so EndAngle is 235 + 250 = 485 degrees.
        /// </summary>
        public static double EndAngle = StartAngle+AngleRange;
        public static double CurrentAngle = StartAngle;
        public static double FinalAngle = 0;
        public static bool painting = true;
        public static BufferedGraphics buff;
        public static double displaySpeed = 0.0;
        public static double IncreaseFactor=0;
    }
}
