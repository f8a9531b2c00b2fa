/*
 * Builds TDMS files byte by byte for the tests and writes each one to a new file in the temp
 * folder. A file is a list of segments, and each segment is a lead-in followed by a metadata block
 * and raw data. The metadata block is an object count followed by objects, each a path, a raw data
 * index and typed properties. The helper checks nothing: bytes come out as composed, valid or not,
 * which lets tests build broken files on purpose.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

// The native stand-in keeps one error channel and one session table for the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NationalInstruments.ModularInstruments.EvreTro.Tests
{
    /// <summary>Writes real TDMS bytes for the tests: segments of lead-in, metadata and raw data, little-endian.</summary>
    internal static class Tdms
    {
        /// <summary>
        /// These are table-of-contents bits of the TDMS lead-in; All marks a segment with metadata,
        /// a new object list and raw data.
        /// </summary>
        internal const uint MetadataFlag = 0x02, NewObjectListFlag = 0x04, RawDataFlag = 0x08;
        internal const uint All = MetadataFlag | NewObjectListFlag | RawDataFlag;
        internal const string Group = "/'waveforms'";

        internal static string Channel(string name)
        {
            return Group + "/'" + name + "'";
        }

        /// <summary>
        /// Both offsets count from the end of the lead-in: the next segment starts after the
        /// metadata and raw data, and the raw data starts after the metadata.
        /// </summary>
        internal static byte[] Segment(uint toc, byte[] metadata, byte[] rawData)
        {
            var lead = new MemoryStream();
            var writer = new BinaryWriter(lead);
            writer.Write(Encoding.ASCII.GetBytes("TDSm"));
            writer.Write(toc);
            writer.Write(4713u);
            writer.Write((ulong)(metadata.Length + rawData.Length));
            writer.Write((ulong)metadata.Length);
            writer.Write(metadata);
            writer.Write(rawData);
            return lead.ToArray();
        }

        internal static byte[] Metadata(params byte[][] objects)
        {
            return Concat(BitConverter.GetBytes((uint)objects.Length), Concat(objects));
        }

        /// <summary>An object with no raw data in this segment; properties are name, value pairs.</summary>
        internal static byte[] Object(string path, params object[] properties)
        {
            // A raw data index of 0xFFFFFFFF means the object has no raw data in this segment.
            return ObjectWithIndex(path, BitConverter.GetBytes(0xFFFFFFFFu), properties);
        }

        /// <summary>An object whose raw data index is "the same as in the previous segment".</summary>
        internal static byte[] ObjectSameIndex(string path)
        {
            return ObjectWithIndex(path, BitConverter.GetBytes(0u));
        }

        /// <summary>An object with interleaved I/Q data of the values' type (double: DBL, float: SGL) per chunk.</summary>
        internal static byte[] ObjectWithData(string path, Array valuesPerChunk, params object[] properties)
        {
            var index = new BinaryWriter(new MemoryStream());
            // The index is 20 bytes counting this length field, followed by the type, dimension 1
            // and the value count. Any array that is not float[] is typed DBL (10), and float[] is
            // typed SGL (9).
            index.Write(20u);
            index.Write(valuesPerChunk is float[] ? 9u : 10u);
            index.Write(1u);
            index.Write((ulong)valuesPerChunk.Length);
            return ObjectWithIndex(path, ((MemoryStream)index.BaseStream).ToArray(), properties);
        }

        internal static byte[] Values(Array values)
        {
            // This copies the array's bytes as they lie in memory, so the file's byte order is the
            // host's.
            var bytes = new byte[Buffer.ByteLength(values)];
            Buffer.BlockCopy(values, 0, bytes, 0, bytes.Length);
            return bytes;
        }

        internal static byte[] Concat(params byte[][] parts)
        {
            return parts.SelectMany(part => part).ToArray();
        }

        internal static string Write(params byte[][] segments)
        {
            string path = Path.Combine(Path.GetTempPath(), "evretro-" + Guid.NewGuid() + ".tdms");
            File.WriteAllBytes(path, Concat(segments));
            return path;
        }

        private static byte[] ObjectWithIndex(string path, byte[] rawDataIndex, params object[] properties)
        {
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            WriteString(writer, path);
            writer.Write(rawDataIndex);
            // Properties come as name and value pairs, so the count is half the array length.
            writer.Write((uint)(properties.Length / 2));
            for (int i = 0; i < properties.Length; i += 2)
            {
                WriteString(writer, (string)properties[i]);
                switch (properties[i + 1])
                {
                    // Types 10, 9, 3, 0x21, 0x44 and 0x20 are the TDMS codes for DBL, SGL, I32,
                    // boolean, timestamp and string; any other value is cast to string.
                    case double value: writer.Write(10u); writer.Write(value); break;
                    case float value: writer.Write(9u); writer.Write(value); break;
                    case int value: writer.Write(3u); writer.Write(value); break;
                    case bool value: writer.Write(0x21u); writer.Write(value); break;
                    case DateTime value: writer.Write(0x44u); writer.Write(0UL); writer.Write(value.Ticks); break;
                    default: writer.Write(0x20u); WriteString(writer, (string)properties[i + 1]); break;
                }
            }
            return stream.ToArray();
        }

        private static void WriteString(BinaryWriter writer, string text)
        {
            // Strings are written as a uint byte length followed by the UTF-8 bytes, with no
            // terminator.
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            writer.Write((uint)bytes.Length);
            writer.Write(bytes);
        }
    }
}
