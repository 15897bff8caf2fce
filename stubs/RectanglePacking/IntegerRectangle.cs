// Stand-in for the RectanglePacking library's IntegerRectangle, which no registry serves: the
// rectangle SuperAtlas places a picture in.
namespace DaVikingCode.RectanglePacking
{
    public class IntegerRectangle
    {
        public int x;
        public int y;
        public int width;
        public int height;

        public IntegerRectangle(int x, int y, int width, int height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }
}
