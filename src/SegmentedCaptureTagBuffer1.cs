/*
 * Stores four values for a captured segment: start and end sample, a trigger time and an average
 * power. The class implements its own interface with virtual, field-backed properties and keeps a
 * field that points at the instance itself, which both constructors and Clone set. Value equality
 * over all four properties backs ==, != and GetHashCode. ToString writes Name=value lines using
 * the names ParsePropertyFromString accepts, and ISerializable stores the four fields under
 * prefixed keys.
 */
using System;
using System.Text;
using System.Runtime.Serialization;
using Agilent.SAPhysics;
using Agilent.Physics;

namespace Agilent.SAPhysics.IQPairs
{
    /// <summary>
    /// Each RequestInitStringAttribute text matches the zero that the class's parameterless
    /// constructor assigns to that property.
    /// </summary>
    [AutoGenerateClassFromInterface("SegmentedCaptureTagBuffer")]
    public interface ISegmentedCaptureTagBuffer1
    {
        [RequestInitStringAttribute("0")]
        int StartSample { get; set; }
        [RequestInitStringAttribute("0")]
        int EndSample { get; set; }
        [RequestInitStringAttribute("0")]
        long TriggerTime { get; set; }
        [RequestInitStringAttribute("0.0")]
        double AveragePower { get; set; }
    }
    
    
   [Serializable()]
    public class SegmentedCaptureTagBuffer : ISegmentedCaptureTagBuffer1, ISerializable, ICloneable
    {
        /// <summary>
        /// Returns the instance itself, because the constructors and Clone point this field at the
        /// object that holds it.
        /// </summary>
        public ISegmentedCaptureTagBuffer1 SegmentedCaptureTagBuffer1
        {
            get { return m_SegmentedCaptureTagBuffer1; }
        }
        protected ISegmentedCaptureTagBuffer1 m_SegmentedCaptureTagBuffer1;


        #region ISegmentedCaptureTagBuffer1 Members
        public virtual int StartSample
        {
            get { return m_StartSample;  }
            set { m_StartSample=value; }
        }
        protected int m_StartSample;

        public virtual int EndSample
        {
            get { return m_EndSample;  }
            set { m_EndSample=value; }
        }
        protected int m_EndSample;

        public virtual long TriggerTime
        {
            get { return m_TriggerTime;  }
            set { m_TriggerTime=value; }
        }
        protected long m_TriggerTime;

        public virtual double AveragePower
        {
            get { return m_AveragePower; }
            set { m_AveragePower = value; }
        }
        protected double m_AveragePower;
        #endregion

        /// <summary>
        /// Goes through the static Equals, so null on either side is handled and two nulls compare
        /// equal.
        /// </summary>
        public static bool operator ==(SegmentedCaptureTagBuffer obj1, SegmentedCaptureTagBuffer obj2)
        {
            return (Equals(obj1, obj2));
        }

        public static bool operator !=(SegmentedCaptureTagBuffer obj1, SegmentedCaptureTagBuffer obj2)
        {
            return (!(obj1 == obj2));
        }

        /// <summary>
        /// Hides object.Equals(object, object). A null first argument matches only a null second
        /// one; two tags use the field comparison; anything else falls back to the first argument's
        /// own Equals.
        /// </summary>
        public static bool Equals(object o, object o2)
        {
            if (o == null)
            { 
                return (o2 == null);
            }

            if (o is SegmentedCaptureTagBuffer && o2 is SegmentedCaptureTagBuffer)
            {
                SegmentedCaptureTagBuffer obj1 = (SegmentedCaptureTagBuffer)o;
                SegmentedCaptureTagBuffer obj2 = (SegmentedCaptureTagBuffer)o2;
                return (obj1.Equals(obj2));
            }

            return o.Equals(o2);
        }

        /// <summary>
        /// Compares all four properties with non-short-circuit &amp;, so each comparison runs. A
        /// NaN AveragePower never equals itself under ==, so such a tag is unequal even to its own
        /// clone.
        /// </summary>
        public override bool Equals(object obj)
        {
            SegmentedCaptureTagBuffer other = obj as SegmentedCaptureTagBuffer;

            if (obj == null) return false;

            if (!(obj is SegmentedCaptureTagBuffer)) return false;

            return ((StartSample == other.StartSample) &
					(EndSample == other.EndSample) &
					(TriggerTime == other.TriggerTime) &
					(AveragePower == other.AveragePower)
                                                    );
        }


        /// <summary>
        /// XORs the four property hashes, so tags that Equals finds equal get the same hash, as
        /// hashed collections require.
        /// </summary>
        public override int GetHashCode()
        {
            return (0
                        ^ StartSample.GetHashCode()
					    ^ EndSample.GetHashCode()
					    ^ TriggerTime.GetHashCode()
					    ^ AveragePower.GetHashCode()
					    );

        }




        /// <summary>
        /// Name matching is case-sensitive, and an unknown name is ignored without error. A
        /// malformed val makes Parse throw, and that property keeps its old value; for example
        /// ("EndSample", "42") sets EndSample to 42.
        /// </summary>
        public void ParsePropertyFromString(string name, string val)
        {
            if (string.Compare(name, "StartSample") == 0)
            {
                StartSample = int.Parse(val);
                return;
            }
            if (string.Compare(name, "EndSample") == 0)
            {
                EndSample = int.Parse(val);
                return;
            }
            if (string.Compare(name, "TriggerTime") == 0)
            {
                TriggerTime = long.Parse(val);
                return;
            }
            if (string.Compare(name, "AveragePower") == 0)
            {
                AveragePower = double.Parse(val);
                return;
            }

        }

        /// <summary>
        /// Writes one Name=value line per property, for example "StartSample=0", using the same
        /// names that ParsePropertyFromString matches.
        /// </summary>
        public override string ToString()
        {
            StringBuilder retval = new StringBuilder();
 

            retval.AppendLine("StartSample=" + StartSample.ToString());
            retval.AppendLine("EndSample=" + EndSample.ToString());

            retval.AppendLine("TriggerTime=" + TriggerTime.ToString());
            retval.AppendLine("AveragePower=" + AveragePower.ToString());

            return retval.ToString();
        }

        public object Clone()
        {
            // A shallow copy is enough since every field is a value type; MemberwiseClone skips
            // the constructors, so the copy's self-reference is set to the copy here.
            SegmentedCaptureTagBuffer tmpClone = (SegmentedCaptureTagBuffer)this.MemberwiseClone();
            tmpClone.m_SegmentedCaptureTagBuffer1 = tmpClone;
            return tmpClone;
        }

        /// <summary>
        /// Sets the self-reference first, then zeroes every property through its setter.
        /// </summary>
        public SegmentedCaptureTagBuffer()
        {
            m_SegmentedCaptureTagBuffer1 = this;

            StartSample = 0;
            EndSample = 0;
            TriggerTime = 0;
            AveragePower = 0;
        }

        #region ISerializable Members

        /// <summary>
        /// Called during deserialization. The self-reference is not stored, so it is set here; the
        /// keys must match those written by GetObjectData, or GetValue throws.
        /// </summary>
        public SegmentedCaptureTagBuffer(SerializationInfo info, StreamingContext context)
        {
            m_SegmentedCaptureTagBuffer1 = this;
            m_StartSample = (int)info.GetValue("SegmentedCaptureTagBuffer+m_StartSample", typeof(int));
            m_EndSample = (int)info.GetValue("SegmentedCaptureTagBuffer+m_EndSample", typeof(int));
            m_TriggerTime = (long)info.GetValue("SegmentedCaptureTagBuffer+m_TriggerTime", typeof(long));
            m_AveragePower = (double)info.GetValue("SegmentedCaptureTagBuffer+m_AveragePower", typeof(double));
        }

        /// <summary>
        /// Writes the raw fields rather than the virtual properties, under the same prefixed keys
        /// that the deserializing constructor reads.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("SegmentedCaptureTagBuffer+m_StartSample", m_StartSample);
            info.AddValue("SegmentedCaptureTagBuffer+m_EndSample", m_EndSample);
            info.AddValue("SegmentedCaptureTagBuffer+m_TriggerTime", m_TriggerTime);
            info.AddValue("SegmentedCaptureTagBuffer+m_AveragePower", m_AveragePower);
        }

        #endregion


    }
}
