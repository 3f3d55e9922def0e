/*
 * Stores a precision and scale as bytes for a single decimal property;
 * DecimalPrecisionAttributeConvention checks and applies them when the model is built.
 */
using System;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace WelveNix.DBModel
{
    /// <summary>
    /// 自定义数据类型
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = false, AllowMultiple = false)]
    public sealed class DecimalPrecisionAttribute : Attribute

    {

        public DecimalPrecisionAttribute(byte precision, byte scale)
        {

            this.Precision = precision;

            this.Scale = scale;

        }

        public byte Precision { get; set; }

        public byte Scale { get; set; }

    }
}
