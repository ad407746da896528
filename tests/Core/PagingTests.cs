/*
 * Checks that ChangePageSize keeps the page's first row in view, so that page 3 of size 100 (rows
 * 200 to 299 counted from zero) becomes page 5 of size 50 (rows 200 to 249), and that a size of
 * zero is rejected.
 */
using Bravatec.Core.Exceptions;
using Bravatec.Core.Models.Sql;
using Xunit;

namespace Tests.Core
{
    public class PagingTests
    {
        [Fact]
        public void ChangePageSizeKeepsTheFirstRowOfThePage()
        {
            var paged = new PagedObject { CurrentPage = 3, PageSize = 100 };

            // The call returns the same object, changed in place.
            Assert.Same(paged, paged.ChangePageSize(50));
            Assert.Equal(5, paged.CurrentPage);
            Assert.Equal(50, paged.PageSize);
            Assert.Throws<InvalidArgumentException>(() => paged.ChangePageSize(0));
        }
    }
}
