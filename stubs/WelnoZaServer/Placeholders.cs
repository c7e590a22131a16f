// Stand-in for the shop's media storage: blank placeholder photos (PNG) and a placeholder video file (MP4 boxes).
using System.IO.Compression;
using System.Text;

namespace WelnoZaServer
{
    /// <summary>
    /// Builds the placeholder files the server hands out in place of star photos and videos.
    /// </summary>
    public static class Placeholders
    {
        private static readonly uint[] CrcTable = BuildCrcTable();

        /// <summary>
        /// A valid PNG of one flat colour.
        /// </summary>
        public static byte[] Png(int width, int height, byte red, byte green, byte blue)
        {
            var raw = new MemoryStream();
            for (int y = 0; y < height; y++)
            {
                // Filter type 0 (none) starts every scanline.
                raw.WriteByte(0);
                for (int x = 0; x < width; x++)
                {
                    raw.WriteByte(red);
                    raw.WriteByte(green);
                    raw.WriteByte(blue);
                }
            }

            var compressed = new MemoryStream();
            using (var zlib = new ZLibStream(compressed, CompressionLevel.Optimal, true))
            {
                raw.Position = 0;
                raw.CopyTo(zlib);
            }

            var header = new MemoryStream();
            WriteBigEndian(header, (uint)width);
            WriteBigEndian(header, (uint)height);
            header.WriteByte(8);    // bit depth
            header.WriteByte(2);    // colour type: RGB
            header.WriteByte(0);    // compression
            header.WriteByte(0);    // filter
            header.WriteByte(0);    // no interlace

            var png = new MemoryStream();
            png.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A });
            WriteChunk(png, "IHDR", header.ToArray());
            WriteChunk(png, "IDAT", compressed.ToArray());
            WriteChunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        /// <summary>
        /// An MP4 container start (an "ftyp" box) followed by a "free" box of padding, about four
        /// kilobytes in all. It has no frames, so a player opens it but shows nothing.
        /// </summary>
        public static byte[] Mp4()
        {
            var file = new MemoryStream();

            var brands = new MemoryStream();
            brands.Write(Encoding.ASCII.GetBytes("isom"));
            WriteBigEndian(brands, 0x200);
            brands.Write(Encoding.ASCII.GetBytes("isomiso2mp41"));
            WriteBox(file, "ftyp", brands.ToArray());

            WriteBox(file, "free", new byte[4096]);
            return file.ToArray();
        }

        private static void WriteBox(Stream stream, string type, byte[] data)
        {
            WriteBigEndian(stream, (uint)(8 + data.Length));
            stream.Write(Encoding.ASCII.GetBytes(type));
            stream.Write(data);
        }

        private static void WriteChunk(Stream stream, string type, byte[] data)
        {
            byte[] typeBytes = Encoding.ASCII.GetBytes(type);
            WriteBigEndian(stream, (uint)data.Length);
            stream.Write(typeBytes);
            stream.Write(data);

            uint crc = 0xFFFFFFFF;
            crc = UpdateCrc(crc, typeBytes);
            crc = UpdateCrc(crc, data);
            WriteBigEndian(stream, crc ^ 0xFFFFFFFF);
        }

        private static void WriteBigEndian(Stream stream, uint value)
        {
            stream.WriteByte((byte)(value >> 24));
            stream.WriteByte((byte)(value >> 16));
            stream.WriteByte((byte)(value >> 8));
            stream.WriteByte((byte)value);
        }

        private static uint UpdateCrc(uint crc, byte[] data)
        {
            foreach (byte b in data)
            {
                crc = CrcTable[(crc ^ b) & 0xFF] ^ (crc >> 8);
            }
            return crc;
        }

        private static uint[] BuildCrcTable()
        {
            var table = new uint[256];
            for (uint n = 0; n < 256; n++)
            {
                uint c = n;
                for (int k = 0; k < 8; k++)
                {
                    c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
                }
                table[n] = c;
            }
            return table;
        }
    }
}
