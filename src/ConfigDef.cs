using System;
using System.Collections.Generic;

public class ConfigDef
{
    /// <summary>
    /// Serializable wrapper around a list; Data is filled by field name.
    /// </summary>
    [Serializable]
    public class ConfigList<T>
    {
        public List<T> Data;
    }
}
