/*
 * Start and end colour for a model twinkle, as integer R, G and B with a double alpha, plus time
 * and speed.
 */
using Common;
using LitJson;

namespace Config
{
    public class ModelTwinkleInfo
    {
        public double time;
        public int speed;
        public int startR;
        public int startG;
        public int startB;
        public double startA;
        public int endR;
        public int endG;
        public int endB;
        public double endA;
    }
}
