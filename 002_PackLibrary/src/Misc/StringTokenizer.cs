/*
 * Splits a string once on any of the given characters and enumerates the pieces, empty ones
 * included, with the object acting as its own enumerator.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace PackLibrary.Misc
{
    public class StringTokenizer : IEnumerable, IEnumerator
    {
        private string[] tokensizedStrs;
        private int index = -1;

        public StringTokenizer(string target, char[] tokens)
        {
            tokensizedStrs = target.Split(tokens);
        }

        public IEnumerator GetEnumerator()
        {
            // Returns this same instance, so a second foreach picks up after the last token and
            // yields nothing until Reset is called.
            return (IEnumerator)this;
        }


        object IEnumerator.Current
        {
            get { return tokensizedStrs[index]; }
        }

        bool IEnumerator.MoveNext()
        {
            if (++index >= tokensizedStrs.Length)
            {
                return false;
            }
            return true;
        }

        void IEnumerator.Reset()
        {
            index = -1;
        }
    }
}
