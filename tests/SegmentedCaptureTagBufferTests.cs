/*
 * Tests the tag class through its own properties, its interface and its SegmentedCaptureTagBuffer1
 * wrapper. They cover zero defaults, value equality and hashing, and how null compares. They also
 * cover parsing fields by name and turning ToString output back into a tag. The last tests check
 * the DataContract round trip, clone independence and the defaults given by the interface
 * attributes. Each test builds its own instances, most of them from MakeTag.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using Agilent.Physics;
using Xunit;

namespace Agilent.SAPhysics.IQPairs.Tests
{
    public class SegmentedCaptureTagBufferTests
    {
        /// <summary>
        /// Every field is set to a nonzero value, so the tag differs from a new tag and from any
        /// copy with one field changed.
        /// </summary>
        static SegmentedCaptureTagBuffer MakeTag()
        {
            SegmentedCaptureTagBuffer tag = new SegmentedCaptureTagBuffer();
            tag.StartSample = 5;
            tag.EndSample = 9;
            tag.TriggerTime = 1234567890123;
            tag.AveragePower = -12.5;
            return tag;
        }

        [Fact]
        public void FieldsStartAtZeroAndAreSetThroughInterfaceAndWrapper()
        {
            SegmentedCaptureTagBuffer tag = new SegmentedCaptureTagBuffer();
            Assert.Equal(0, tag.StartSample);
            Assert.Equal(0, tag.EndSample);
            Assert.Equal(0L, tag.TriggerTime);
            Assert.Equal(0.0, tag.AveragePower);

            // Setting a value through the interface or through the wrapper must show up in the
            // class's own properties.
            ISegmentedCaptureTagBuffer1 viaInterface = tag;
            viaInterface.StartSample = 3;
            tag.SegmentedCaptureTagBuffer1.AveragePower = 2.5;
            Assert.Equal(3, tag.StartSample);
            Assert.Equal(2.5, tag.AveragePower);
        }

        [Fact]
        public void EqualTagsCompareAndHashAlike()
        {
            SegmentedCaptureTagBuffer a = MakeTag(), b = MakeTag();
            Assert.True(a == b);
            Assert.True(a.Equals(b));
            Assert.Equal(a.GetHashCode(), b.GetHashCode());

            // Each action raises exactly one field by one, so the loop shows that equality depends
            // on each of the four fields.
            Action<SegmentedCaptureTagBuffer>[] changes =
            {
                t => t.StartSample++, t => t.EndSample++, t => t.TriggerTime++, t => t.AveragePower++
            };
            foreach (Action<SegmentedCaptureTagBuffer> change in changes)
            {
                SegmentedCaptureTagBuffer other = MakeTag();
                change(other);
                Assert.True(a != other);
            }
        }

        [Fact]
        public void NullsCompareOnlyWithNull()
        {
            SegmentedCaptureTagBuffer tag = MakeTag(), none = null;
            Assert.True(none == null);
            Assert.False(tag == null);
            Assert.False(null == tag);
            // Two nulls are equal, null against a tag is unequal in either order, and an object of
            // another type, such as a string, is never equal.
            Assert.True(SegmentedCaptureTagBuffer.Equals(null, null));
            Assert.False(SegmentedCaptureTagBuffer.Equals(null, tag));
            Assert.False(SegmentedCaptureTagBuffer.Equals(tag, null));
            Assert.False(tag.Equals("StartSample=5"));
        }

        [Fact]
        public void ParsePropertyFromStringSetsFieldsByName()
        {
            SegmentedCaptureTagBuffer tag = new SegmentedCaptureTagBuffer();
            tag.ParsePropertyFromString("StartSample", "5");
            tag.ParsePropertyFromString("EndSample", "9");
            tag.ParsePropertyFromString("TriggerTime", "1234567890123");
            tag.ParsePropertyFromString("AveragePower", (-12.5).ToString());
            Assert.Equal(MakeTag(), tag);

            // Name matching is case-sensitive: "startsample" and an unknown name both leave the
            // tag unchanged and throw nothing.
            tag.ParsePropertyFromString("startsample", "1");
            tag.ParsePropertyFromString("Unknown", "1");
            Assert.Equal(MakeTag(), tag);

            // A value that cannot be parsed throws FormatException.
            Assert.Throws<FormatException>(() => tag.ParsePropertyFromString("EndSample", "ten"));
        }

        [Fact]
        public void ToStringLinesParseBackToAnEqualTag()
        {
            SegmentedCaptureTagBuffer tag = MakeTag(), copy = new SegmentedCaptureTagBuffer();
            // Every non-empty line of ToString must hold a '='. Splitting with a limit of 2 keeps
            // any later '=' in the value, and parsing the lines back must rebuild an equal tag.
            foreach (string line in tag.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = line.Split('=', 2);
                copy.ParsePropertyFromString(parts[0], parts[1]);
            }
            Assert.Equal(tag, copy);
        }

        [Fact]
        public void SerializedTagReadsBackEqual()
        {
            SegmentedCaptureTagBuffer tag = MakeTag();
            DataContractSerializer serializer = new DataContractSerializer(typeof(SegmentedCaptureTagBuffer));
            MemoryStream stream = new MemoryStream();
            serializer.WriteObject(stream, tag);
            stream.Position = 0;
            SegmentedCaptureTagBuffer copy = (SegmentedCaptureTagBuffer)serializer.ReadObject(stream);
            Assert.Equal(tag, copy);
            // After reading, the wrapper property must return the deserialized object itself, not
            // null or another instance.
            Assert.Same(copy, copy.SegmentedCaptureTagBuffer1);
        }

        [Fact]
        public void CloneIsEqualAndChangesOnlyItself()
        {
            SegmentedCaptureTagBuffer tag = MakeTag();
            SegmentedCaptureTagBuffer copy = (SegmentedCaptureTagBuffer)tag.Clone();
            Assert.Equal(tag, copy);
            // Changing the clone through its wrapper changes only the clone, so the original still
            // equals a fresh MakeTag.
            copy.SegmentedCaptureTagBuffer1.StartSample = 77;
            Assert.Equal(77, copy.StartSample);
            Assert.Equal(MakeTag(), tag);
        }

        [Fact]
        public void InterfaceAttributesGiveDefaultsAndClassName()
        {
            Type type = typeof(ISegmentedCaptureTagBuffer1);
            SegmentedCaptureTagBuffer tag = MakeTag();
            // Each interface property must carry RequestInitStringAttribute, or GetCustomAttribute
            // returns null and the line throws. Parsing every init string over a nonzero tag must
            // give a tag equal to a new one.
            foreach (PropertyInfo property in type.GetProperties())
            {
                tag.ParsePropertyFromString(property.Name, property.GetCustomAttribute<RequestInitStringAttribute>().InitString);
            }
            Assert.Equal(new SegmentedCaptureTagBuffer(), tag);
            Assert.Equal("SegmentedCaptureTagBuffer", type.GetCustomAttribute<AutoGenerateClassFromInterfaceAttribute>().ClassName);
        }
    }
}
