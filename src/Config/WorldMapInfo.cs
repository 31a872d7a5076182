/*
 * Holds world map sizing and refresh settings: cell and area counts, sprite sizes, timing and
 * thumbnail size.
 */
namespace Config
{
    public class WorldMapInfo
    {
        public uint cellSizeX;
        public uint cellSizeY;
        public uint areaCellCountX;
        public uint areaCellCountY;
        public uint groundSpriteSizeX;
        public uint groundSpriteSizeY;
        public double refurbishTime;
        public double thumbnailSizeX;
        public double thumbnailSizeY;
        /// <summary>
        /// The refresh counts and buffer sizes are signed ints, unlike the unsigned sizes above.
        /// </summary>
        public int refreshHorCells;
        public int refreshVerticalCells;
        public int refreshBufferWidth;
        public int refreshBufferHeight;
    }
}
