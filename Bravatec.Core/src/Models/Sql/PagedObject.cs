/*
 * Holds 1-based paging state, a current page and a page size that start at 1 and 100, serialized
 * as currentPage and pageSize, plus previous and next page numbers derived from the current page.
 * Setting CurrentPage also notifies PreviousPage and NextPage. ChangePageSize validates the new
 * size, then recalculates the page so the rows in view stay close to where they were.
 */
using Newtonsoft.Json;

using Bravatec.Core.Enums;
using Bravatec.Core.Exceptions;

using System;

namespace Bravatec.Core.Models.Sql
{
    [Serializable]
    public class PagedObject : NotifyChangedProperty
    {
        public PagedObject() : base() { }

        #region PublicProperties

        [JsonProperty("currentPage", NullValueHandling = NullValueHandling.Ignore)]
        public int CurrentPage
        {
            get { return _currentPage; }
            set
            {
                _currentPage = value;
                // PreviousPage and NextPage have no fields of their own, so their change
                // notifications have to be raised here whenever the page moves.
                OnPropertyChanged("CurrentPage");
                OnPropertyChanged("PreviousPage");
                OnPropertyChanged("NextPage");
            }
        }

        [JsonProperty("pageSize", NullValueHandling = NullValueHandling.Ignore)]
        public int PageSize
        {
            get { return _pageSize; }
            set
            {
                _pageSize = value;
                OnPropertyChanged("PageSize");
            }
        }

        [JsonIgnore]
        public int PreviousPage
        {
            // Not clamped: on page 1 this returns 0.
            get { return CurrentPage - 1; }
        }

        [JsonIgnore]
        public int NextPage
        {
            // No upper bound is applied, since no total row count is held here.
            get { return CurrentPage + 1; }
        }
        #endregion

        #region Service methods
        public PagedObject ChangePageSize(int newPageSize)
        {
            // Checked before any assignment, so a rejected size leaves both the page and the size
            // unchanged.
            if (newPageSize <= 0)
            { throw new InvalidArgumentException(ExceptionCode.Invalid, "newPageSize", newPageSize, "Value cannot be less than 1"); }

            // Keeps the first row of the current page on the new page.
            int oldSize = PageSize;
            // oldSize has to be captured before this assignment, because the page recalculation
            // below needs both the old and the new size.
            PageSize = newPageSize;
            // Integer division rounds down. Page 3 of size 100 resized to 40 gives (2 × 100) / 40
            // + 1 = 6, and page 6 covers rows 201–240. Page 2 resized from 100 to 30 gives 100 /
            // 30 + 1 = 4, which covers rows 91–120 and so still contains row 101.
            CurrentPage = ((CurrentPage - 1) * oldSize) / newPageSize + 1;
            // Returns the same instance so that calls can be chained.
            return this;
        }
        #endregion

        #region PrivateProperties
        private int _currentPage = 1;
        private int _pageSize = 100;
        #endregion
    }
}
