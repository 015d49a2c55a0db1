// Stand-in for the Ensure.That package, not served here: only the guards the SDK calls.
using System;

namespace EnsureThat
{
    public static class Ensure
    {
        public static StringParam That(string value)
        {
            return new StringParam(value);
        }
    }

    public sealed record StringParam(string Value)
    {
        public void IsNotNullOrEmpty()
        {
            // A null value throws ArgumentException here, unlike EnsureThat, which throws
            // ArgumentNullException.
            if (string.IsNullOrEmpty(Value))
            {
                throw new ArgumentException("Null or empty.");
            }
        }

        public void IsNotNullOrWhiteSpace()
        {
            if (string.IsNullOrWhiteSpace(Value))
            {
                throw new ArgumentException("Null, empty or white space.");
            }
        }
    }
}
