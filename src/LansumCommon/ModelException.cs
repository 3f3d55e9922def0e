using System;

namespace LansumCommon
{
    /// <summary>
    /// Thrown when an entity fails its validation.
    /// </summary>
    public class ModelException : Exception
    {
        public ModelException(string message)
            : base(message)
        {
        }
    }
}
