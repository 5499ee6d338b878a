/*
 * Packs a byte array with Deflate behind a four-byte length prefix and unpacks it again. Compress
 * writes the original length with BitConverter, in host byte order, followed by the deflated
 * bytes. Decompress reads that prefix to size its output, so it expects exactly the layout that
 * Compress produces.
 */
namespace AudioGame1
{
    using System;
    using System.IO;
    using System.IO.Compression;

    internal class Compressor
    {
        public Compressor()
        {
        }

        public static byte[] Compress(byte[] data)
        {
            var stream = new MemoryStream();
            DeflateStream deflateStream = new DeflateStream(stream, CompressionMode.Compress, true);
            deflateStream.Write(data, 0, data.Length);
            // Closing the deflater flushes its final block into the memory stream before the
            // length is read, and the leaveOpen argument of true keeps that stream usable
            // afterwards.
            deflateStream.Close();
            stream.Position = 0L;
            byte[] dst = new byte[stream.Length + 4L];
            Buffer.BlockCopy(BitConverter.GetBytes(data.Length), 0, dst, 0, 4);
            stream.Read(dst, 4, dst.Length - 4);
            return dst;
        }

        public static byte[] Decompress(byte[] compressedData)
        {
            int count = BitConverter.ToInt32(compressedData, 0);
            var stream = new MemoryStream();
            stream.Write(compressedData, 4, compressedData.Length - 4);
            byte[] decompressed = new byte[count];
            stream.Position = 0L;
            DeflateStream deflateStream = new DeflateStream(stream, CompressionMode.Decompress);
            int offset = 0;
            int read;
            // The loop stops once the buffer is full or the stream ends; if fewer bytes arrive
            // than the prefix states, the tail of the buffer stays zero.
            while (offset < decompressed.Length && (read = deflateStream.Read(decompressed, offset, decompressed.Length - offset)) > 0)
            {
                offset += read;
            }
            return decompressed;
        }
    }
}
