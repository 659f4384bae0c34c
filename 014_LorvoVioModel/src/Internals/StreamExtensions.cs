/*
 * Turns a stream into a byte array and a string into a rewound in-memory stream.
 */
using System.IO;
using System;

namespace LorvoVio.Model.Internals
{
    public static class StreamExtensions
    {
        public static byte[] GetBytes(this Stream inputStream)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                inputStream.CopyTo(ms);
                return ms.ToArray();
            }
        }

        public static Stream GetStream(string inputString)
        {
            MemoryStream stream = new MemoryStream();
            StreamWriter streamWriter = new StreamWriter(stream);
            streamWriter.Write(inputString);
            streamWriter.Flush();
            // Rewinds so readers start at the first byte; the writer stays undisposed because
            // disposing it would close the stream.
            stream.Position = 0;
            return stream;
        }
    }
}
