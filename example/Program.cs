/*
 * Reads "Name=value" lines from standard input into a tag and prints it. It then prints whether a
 * copy written and read back through DataContractSerializer compares equal to it.
 */
using System;
using System.IO;
using System.Runtime.Serialization;

namespace Agilent.SAPhysics.IQPairs.Example
{
    public class Program
    {
        /// <summary>
        /// Reads "Name=value" lines from standard input into a tag, prints it, and prints whether
        /// a copy written and read back with DataContractSerializer equals it.
        /// </summary>
        public static int Main()
        {
            SegmentedCaptureTagBuffer tag = new SegmentedCaptureTagBuffer();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                // The line is split at the first '=' only, so "EndSample=9" gives the name
                // "EndSample" and the value "9", and any later '=' stays in the value.
                int split = line.IndexOf('=');
                if (split < 0) continue;
                try
                {
                    tag.ParsePropertyFromString(line.Substring(0, split), line.Substring(split + 1));
                }
                catch (FormatException e)
                {
                    Console.Error.WriteLine(e.Message);
                    // The first value that fails to parse stops the run with exit code 1, before
                    // anything goes to standard output.
                    return 1;
                }
            }
            Console.Write(tag.ToString());

            DataContractSerializer serializer = new DataContractSerializer(typeof(SegmentedCaptureTagBuffer));
            MemoryStream stream = new MemoryStream();
            serializer.WriteObject(stream, tag);
            // The stream is rewound so that ReadObject starts at the bytes WriteObject has just
            // written.
            stream.Position = 0;
            SegmentedCaptureTagBuffer copy = (SegmentedCaptureTagBuffer)serializer.ReadObject(stream);
            Console.WriteLine(copy == tag);
            return 0;
        }
    }
}
