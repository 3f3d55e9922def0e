using System;

namespace LansumCommon
{
    /// <summary>
    /// Thrown when a row that still has children is to be deleted.
    /// </summary>
    public class ExistSubElementsException : Exception
    {
        public ExistSubElementsException(string message)
            : base(message)
        {
        }
    }
}
