/*
 * An exception type that carries only a message string, passed to its base Exception.
 */
using System;

namespace JalvoRia.Html
{
    public class TableCreatorException : System.Exception
    {
        public TableCreatorException(string message)
            :base(message)
        {
        }
    }
}
