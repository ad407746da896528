/*
 * Extension methods that turn lists and text into DataTable objects. Object and type id pairs
 * become a two-column Object_Id/Type_Id table. Every other overload funnels into ToIdList, which
 * writes one row per item into a single Id column, typed int for TableType values and string for
 * text. Null text or null data is rejected with InvalidArgumentException.
 */
using Bravatec.Core.Enums.Sql;
using Bravatec.Core.Exceptions;
using Bravatec.Core.Models.Sql;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Bravatec.Core.Extentions.Sql
{
    public static class TableExtentions
    {
        public static DataTable ToSqlParameterValue(this List<ObjectTypeIdList> objectTypeIdList)
        {
            var datum = new DataTable
            {
                Columns = { { "Object_Id", typeof(long) }, { "Type_Id", typeof(int) } }
            };

            foreach (var item in objectTypeIdList)
            {
                var row = datum.NewRow();
                row["Object_Id"] = (object)item.Id ?? DBNull.Value;
                // A missing Type is stored as DBNull rather than 0; a present Type is cast to its
                // int value.
                row["Type_Id"] = item.Type.HasValue ? (object)(int)item.Type.Value : DBNull.Value;

                datum.Rows.Add(row);
            }

            return datum;
        }

        public static DataTable ToSqlParameterValue(this List<TableType> idList)
            => idList.Select(e => (int)e).ToIdList(typeof(int));

        public static DataTable ToSqlParameterValue(this string text, char splitChar = ' ') 
        {
            if (text == null)
            {
                throw new InvalidArgumentException(Enums.ExceptionCode.NotSupplied, "Value cannot be null");
            }

            // Split keeps empty entries: "1 2" gives rows "1" and "2", but a doubled separator
            // also adds an empty row.
            return text.Split(splitChar).ToSqlParameterValue();
        }
        public static DataTable ToSqlParameterValue(this string[] texts)
            => texts.ToIdList(typeof(string));

        public static DataTable ToIdList<T>(this IEnumerable<T> data, System.Type columnType = null)
        {
            if (data == null)
            {
                throw new InvalidArgumentException(Enums.ExceptionCode.NotSupplied, "Value cannot be null");
            }

            var column = new DataColumn("Id");

            // Without a columnType, the column keeps the DataColumn default of string, so each
            // item is stored as text.
            if (columnType != null)
            {
                column.DataType = columnType;
            }


            var datum = new DataTable
            {
                Columns = { column }
            };

            foreach (var item in data)
            {
                var row = datum.NewRow();
                row["Id"] = item;

                datum.Rows.Add(row);
            }

            return datum;
        }
    }
}
