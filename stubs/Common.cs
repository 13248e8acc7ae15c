// Stand-in for the maker's common library (Rendario.Common): the event arguments, the length quantity and the SI prefix that src/ uses.
using System;
using Rendario.Common.Types;

namespace Rendario
{
    public class EventArgs<T> : EventArgs
    {
        private readonly T data;

        public EventArgs(T data)
        {
            this.data = data;
        }

        public T Data
        {
            get { return this.data; }
        }
    }
}

namespace Rendario.Common.Types
{
    public enum SIPrefix
    {
        None
    }
}

namespace Rendario.Common.Quantities
{
    public struct Length
    {
        private readonly double metres;

        public Length(double metres)
        {
            this.metres = metres;
        }

        public Length(double value, SIPrefix prefix)
        {
            // None is the only prefix that src/ uses: the value is in metres.
            this.metres = value;
        }

        public static explicit operator double(Length length)
        {
            return length.metres;
        }
    }
}
