// Stand-in for the maker's base library (RSG.Base.OS, RSG.Base.Logging), which is not in
// the repository: only the members that program.cs calls, written from those calls.
using System;
using System.Collections.Generic;

namespace RSG.Base.Logging
{
}

namespace RSG.Base.OS
{
    /// <summary>
    /// A long command-line option and its short name.
    /// </summary>
    public class LongOption
    {
        public enum ArgType { Required }

        public readonly String Name;
        public readonly char ShortName;

        public LongOption(String name, ArgType argType, char shortName)
        {
            Name = name;
            ShortName = shortName;
        }
    }

    /// <summary>
    /// Parses the arguments for the long options; an option's value is its argument.
    /// </summary>
    public class Getopt
    {
        private readonly Dictionary<String, Object> m_Options = new Dictionary<String, Object>();

        public Getopt(string[] args, LongOption[] lopts)
        {
            for (int i = 0; i + 1 < args.Length; ++i)
            {
                LongOption lopt = Array.Find(lopts, o => args[i] == "--" + o.Name || args[i] == "-" + o.ShortName);
                if (lopt != null)
                    m_Options[lopt.Name] = args[++i];
            }
        }

        public Object this[String name]
        {
            get { Object value; m_Options.TryGetValue(name, out value); return value; }
        }
    }
}
