/*
 * Attribute for properties that stores a single column name, readable through ColumnName and set
 * only by the constructor. Each property can carry at most one.
 */
using System;

namespace Bravatec.Core.Attributes
{
    [AttributeUsage(System.AttributeTargets.Property, AllowMultiple = false)]
    public class TranslateDataTableAttribute : Attribute
    {
        public string ColumnName { get; private set; }
        public TranslateDataTableAttribute(string columnName) { ColumnName = columnName; }
    }
}
