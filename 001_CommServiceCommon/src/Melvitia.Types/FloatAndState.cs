using System;

namespace Melvitia.Types
{
    /// <summary>
    /// A measured value and whether it is a valid reading.
    /// </summary>
    public class FloatAndState
    {
        public float Value { get; protected set; }

        public bool IsValid { get; protected set; }
    }

    /// <summary>
    /// A 4-byte little-endian IEEE single; NaN or infinity is an invalid reading.
    /// </summary>
    public class FloatAndStateCommon : FloatAndState
    {
        public FloatAndStateCommon(byte[] data, int offset)
        {
            Value = BitConverter.ToSingle(data, offset);
            IsValid = !float.IsNaN(Value) && !float.IsInfinity(Value);
        }
    }
}
