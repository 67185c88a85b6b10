namespace EasyScriptAPI {
    /// <summary>
    /// A point of a signature in the protocol's drawing area, (0, 0) at the top left.
    /// </summary>
    public class Coordinate {
        private int x;
        private int y;

        public Coordinate(int x, int y) {
            this.x = x;
            this.y = y;
        }

        public int X {
            get { return x; }
        }

        public int Y {
            get { return y; }
        }
    }
}
