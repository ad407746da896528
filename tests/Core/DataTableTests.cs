/*
 * Tests the DataTable extensions that map rows to models and models to table-valued parameters.
 * Table builds an empty typed table, while Columns and Rows flatten a result so that column order,
 * column types and row values compare as plain arrays. Translate maps columns to properties either
 * by a column attribute or by name, and ChangeType converts each cell value. ToSqlParameterValue
 * and ToIdList build one- or two-column tables, writing DBNull for missing parts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Bravatec.Core.Enums;
using Bravatec.Core.Enums.Sql;
using Bravatec.Core.Exceptions;
using Bravatec.Core.Extentions;
using Bravatec.Core.Extentions.Sql;
using Bravatec.Core.Models.Sql;
using Xunit;

namespace Tests.Core
{
    public class DataTableTests
    {
        private static DataTable Table(params (string Name, Type Type)[] columns)
        {
            var table = new DataTable();
            foreach (var (name, type) in columns) table.Columns.Add(name, type);
            return table;
        }

        private static (string, Type)[] Columns(DataTable table) => table.Columns.Cast<DataColumn>().Select(c => (c.ColumnName, c.DataType)).ToArray();
        private static object[][] Rows(DataTable table) => table.Rows.Cast<DataRow>().Select(r => r.ItemArray).ToArray();

        // J7
        [Fact]
        public void TranslateFillsOneModelPerRow()
        {
            // The default Translate call fills DisplayName from Display_Name, which the matchText
            // test below shows relies on matching by name text.
            var table = Table(("Id", typeof(long)), ("Display_Name", typeof(string)), ("Type", typeof(int)));
            table.Rows.Add(1L, "One", 109);
            table.Rows.Add(2L, "Two", 121);

            var rows = table.Translate<DetailResult>();

            Assert.Equal(new long[] { 1, 2 }, rows.Select(r => r.Id));
            Assert.Equal(new[] { "One", "Two" }, rows.Select(r => r.DisplayName));
            Assert.Equal(new[] { TableType.User, TableType.Library }, rows.Select(r => r.Type));
        }

        [Fact]
        public void TranslateWithAnAttributeReadsOnlyThatColumn()
        {
            // Decoy columns sit beside the real ones: the attribute picks Parent_Id (4) over
            // ParentId (77), and Inclusion_Key (3) over Inclusion_Key_Id (99).
            var table = Table(("Id", typeof(int)), ("Parent_Id", typeof(int)), ("ParentId", typeof(int)), ("Inclusion_Key", typeof(int)), ("Inclusion_Key_Id", typeof(int)));
            table.Rows.Add(1, 4, 77, 3, 99);

            var row = Assert.Single(table.Translate<LookupChildResult>());

            Assert.Equal(4, row.ParentId);
            Assert.Equal(3, row.InclusionKeyId);
        }

        [Theory]
        [InlineData(true, "One")]
        [InlineData(false, null)]
        public void TranslateWithoutAnAttributeMatchesTheStrippedNameOnlyWithMatchText(bool matchText, string expected)
        {
            var table = Table(("Id", typeof(long)), ("Display_Name", typeof(string)));
            table.Rows.Add(1L, "One");

            // With matchText false only Id is filled, and Display_Name no longer reaches
            // DisplayName.
            var row = Assert.Single(table.Translate<DetailResult>(matchText));

            Assert.Equal(1, row.Id);
            Assert.Equal(expected, row.DisplayName);
        }

        [Fact]
        public void TranslateFillsNullableEnumsAndNulls()
        {
            var table = Table(("Id", typeof(long)), ("Type", typeof(int)));
            table.Rows.Add(5L, 109);
            // A row of DBNull cells leaves both nullable properties null.
            table.Rows.Add(DBNull.Value, DBNull.Value);

            var rows = table.Translate<ObjectTypeIdList>();

            Assert.Equal(new long?[] { 5, null }, rows.Select(r => r.Id));
            Assert.Equal(new TableType?[] { TableType.User, null }, rows.Select(r => r.Type));
            // A null table throws NullReferenceException here, while ToDetailResultList below
            // checks its argument and throws its own exception.
            Assert.Throws<NullReferenceException>(() => ((DataTable)null).Translate<DetailResult>());
        }

        /// <summary>
        /// The cases cover an int to a nullable enum, an enum name in lower case, null and DBNull
        /// giving null even for a non-nullable int, and a numeric string to long.
        /// </summary>
        public static TheoryData<object, Type, object> Conversions() => new TheoryData<object, Type, object>
        {
            { 109, typeof(TableType?), TableType.User },
            { "library", typeof(TableType), TableType.Library },
            { null, typeof(int?), null },
            { DBNull.Value, typeof(int), null },
            { "12", typeof(long), 12L },
        };

        [Theory]
        [MemberData(nameof(Conversions))]
        public void ChangeTypeConverts(object value, Type conversion, object expected)
            => Assert.Equal(expected, DataTableExtentions.ChangeType(value, conversion));

        // J8
        [Fact]
        public void ToDetailResultListReadsRowsAndRejectsNull()
        {
            // This table names its type column Type_Id, not Type.
            var table = Table(("Id", typeof(long)), ("Display_Name", typeof(string)), ("Type_Id", typeof(int)));
            table.Rows.Add(8L, "Eight", 121);

            var row = Assert.Single(table.ToDetailResultList());
            // A null table is rejected with an InvalidArgumentException that names the "table"
            // argument and holds a null value.
            var e = Assert.Throws<InvalidArgumentException>(() => ((DataTable)null).ToDetailResultList());

            Assert.Equal((8L, "Eight", TableType.Library), (row.Id, row.DisplayName, row.Type));
            Assert.Equal(ExceptionCode.NotSupplied, e.Code);
            Assert.Equal("table", e.ArgumentName);
            Assert.Null(e.ArgumentValue);
        }

        // J9
        [Fact]
        public void ObjectTypeIdListBecomesTypedColumnsWithDbNullForMissingParts()
        {
            // Three items: one with both parts, one with an id only, one with a type only.
            var table = new List<ObjectTypeIdList> { new ObjectTypeIdList(5, TableType.User), new ObjectTypeIdList(6), new ObjectTypeIdList(TableType.Library) }.ToSqlParameterValue();

            Assert.Equal(new[] { ("Object_Id", typeof(long)), ("Type_Id", typeof(int)) }, Columns(table));
            // A missing id or type is written as DBNull, and the enum as its int value.
            Assert.Equal(new[] { new object[] { 5L, 109 }, new object[] { 6L, DBNull.Value }, new object[] { DBNull.Value, 121 } }, Rows(table));
        }

        /// <summary>
        /// Each case gives one Id column: enums become ints, a split string keeps its empty entry,
        /// duplicates stay, ToIdList writes strings unless a column type is given, and an empty
        /// array gives no rows.
        /// </summary>
        public static TheoryData<Func<DataTable>, Type, object[]> IdLists() => new TheoryData<Func<DataTable>, Type, object[]>
        {
            { () => new List<TableType> { TableType.Library, TableType.User }.ToSqlParameterValue(), typeof(int), new object[] { 121, 109 } },
            { () => "a,,b".ToSqlParameterValue(','), typeof(string), new object[] { "a", "", "b" } },
            { () => new[] { "x", "x" }.ToSqlParameterValue(), typeof(string), new object[] { "x", "x" } },
            { () => new[] { 1, 2 }.ToIdList(), typeof(string), new object[] { "1", "2" } },
            { () => new long[0].ToIdList(typeof(long)), typeof(long), new object[0] },
        };

        [Theory]
        [MemberData(nameof(IdLists))]
        public void IdListsHaveOneIdColumnAndOneRowPerItem(Func<DataTable> make, Type columnType, object[] values)
        {
            var table = make();

            Assert.Equal(new[] { ("Id", columnType) }, Columns(table));
            // Each row must hold exactly one value.
            Assert.Equal(values, Rows(table).Select(r => Assert.Single(r)));
        }

        [Fact]
        public void IdListsRejectNullInput()
        {
            // Null input gives NotSupplied for both the string form and the array form.
            Assert.Equal(ExceptionCode.NotSupplied, Assert.Throws<InvalidArgumentException>(() => ((string)null).ToSqlParameterValue()).Code);
            Assert.Equal(ExceptionCode.NotSupplied, Assert.Throws<InvalidArgumentException>(() => ((int[])null).ToIdList()).Code);
        }
    }
}
