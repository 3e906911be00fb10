/*
 * Builds an installer's command line: each + returns a new list holding the left list's arguments
 * plus the added ones, leaving both operands unchanged, and the list turns into a string by
 * joining its arguments with single spaces.
 */
using System;
using System.Collections.Generic;

namespace UniLock.Deps.Executors
{
    /// <summary>
    /// Command line arguments of an installer process, in the order they were added; the list
    /// reads as the command line, with one space between the arguments.
    /// </summary>
    public class ArgumentList
    {
        private readonly List<String> m_arguments = new List<String>();

        public Boolean HasArguments
        {
            get { return m_arguments.Count > 0; }
        }

        public static ArgumentList operator +(ArgumentList List, String Argument)
        {
            // A null left list counts as empty, and a null or empty argument is dropped, so null +
            // "/q" gives a list of one.
            ArgumentList result = Copy(List);
            if (!String.IsNullOrEmpty(Argument))
                result.m_arguments.Add(Argument);
            return result;
        }

        public static ArgumentList operator +(ArgumentList List, ArgumentList Other)
        {
            ArgumentList result = Copy(List);
            // A null Other adds nothing and just gives a copy of List.
            if (Other != null)
                result.m_arguments.AddRange(Other.m_arguments);
            return result;
        }

        public static implicit operator String(ArgumentList List)
        {
            // A null list converts to an empty string instead of failing.
            return List == null ? String.Empty : List.ToString();
        }

        public override String ToString()
        {
            // Arguments "/i" and "pkg.msi" give "/i pkg.msi".
            return String.Join(" ", m_arguments);
        }

        private static ArgumentList Copy(ArgumentList List)
        {
            ArgumentList copy = new ArgumentList();
            if (List != null)
                copy.m_arguments.AddRange(List.m_arguments);
            return copy;
        }
    }
}
