namespace Bravatec.Core.Extentions
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Reflection;

    using Bravatec.Core.Attributes;
    using Bravatec.Core.Enums;
    using Bravatec.Core.Exceptions;

    public static class DataTableExtentions
    {
        /// <summary>
        /// Convert DataTable into a DetailResult Model List
        /// </summary>
        /// <param name="table">DataTable to convert</param>
        /// <returns>new DetailResult Model List</returns>
        public static List<Models.Sql.DetailResult> ToDetailResultList(this DataTable table)
        {

            #region ...Check Params
            if (table == null)
                throw new InvalidArgumentException(ExceptionCode.NotSupplied, nameof(table), table, "Value cannot be null");
            #endregion

            List<Models.Sql.DetailResult> returnVal = new List<Models.Sql.DetailResult>();

            // iterate through each row of the table
            foreach (DataRow tableRow in table.Rows)
            {
                // Add New Model with the Converted Values
                returnVal.Add(new Models.Sql.DetailResult()
                                  {
                                      Id = Convert.ToInt32(tableRow["Id"]),
                                      DisplayName = tableRow["Display_Name"].ToString(),
                                      Type = (Enums.Sql.TableType)Enum.ToObject(typeof(Enums.Sql.TableType), tableRow["Type_Id"])
                                  });
            }

            return returnVal;
        }

        /// <summary>
        /// Will Convert each row in a DataTable into a new Type from the class definition
        /// </summary>
        /// <typeparam name="T">Type of entity to convert to</typeparam>
        /// <param name="dataTable">Table to convert</param>
        /// <param name="matchText">Use comparison text where there is no conversion attribute</param>
        /// <returns>A new list of converted rows</returns>
        public static List<T> Translate<T> (this DataTable dataTable, bool matchText = true)
        {
            #region ...Check Params
            if (dataTable == null)
                throw new NullReferenceException("DataTable cannot be null");
            #endregion

            PropertyInfo[] properties = typeof(T).GetProperties();

            List<T> returnVal = new List<T>();

            // iterate through each row of the table
            foreach (DataRow tableRow in dataTable.Rows)
            {

                // Create & populate an instance of the type we want to return
                T row = Activator.CreateInstance<T>();

                // iterate through each property of the new type
                foreach (PropertyInfo property in properties)
                {
                    TranslateDataTableAttribute dataTableAttribute = property.GetCustomAttribute<TranslateDataTableAttribute>();

                    // iterate through each column of the table
                    foreach (DataColumn dataColumn in dataTable.Columns)
                    {
                        // an attribute names the only column to match; otherwise match the exact name, or the name without underscores when matchText is set
                        if (dataTableAttribute != null ? dataTableAttribute.ColumnName == dataColumn.ColumnName : (property.Name == dataColumn.ColumnName || (matchText && property.Name == dataColumn.ColumnName.Replace("_", ""))))
                        {
                            property.SetValue(row, ChangeType(tableRow[dataColumn.ColumnName], property.PropertyType), null);
                        }
                    }
                }

                returnVal.Add(row);
            }

            return returnVal;
        }

        /// <summary>
        /// Will Convert value into the desired data type
        /// </summary>
        /// <param name="value">value to convert</param>
        /// <param name="conversion">Type to convert to</param>
        /// <returns>converted value</returns>
        public static object ChangeType(object value, Type conversion)
        {
            if (value != null && typeof(DBNull) == value.GetType())
                return null;
            if (conversion.IsGenericType && conversion.GetGenericTypeDefinition().Equals(typeof(Nullable<>)))
            {
                if (value != null)
                    conversion = Nullable.GetUnderlyingType(conversion);
                else
                    return null;
            }
            if (conversion.IsEnum)
                return Enum.Parse(conversion, value?.ToString(), true);

            return System.Convert.ChangeType(value, conversion);
        }
    }
}
