/*
 * Saves and restores the grid's column sort order as JSON in a DASettings string. GetSortHistory
 * prefers the stored list and falls back to the caller's list only when nothing non-empty is
 * stored. SetSortHistory writes only non-empty lists, so an empty list never overwrites stored
 * history.
 */
using static CydeDor.EIOBoardData;
using Newtonsoft.Json;
using System.Collections.Generic;

using HelperLibrary;

namespace CydeDor
{
    public class GridSortManager
    {
        public static List<ColumnSorting> GetSortHistory(List<ColumnSorting> existingList)
        {
            var sortHistory = DASettings.GridColumnSortHistory;
            List<ColumnSorting> fields = new List<ColumnSorting>();

            if (!string.IsNullOrEmpty(sortHistory))
            {
                fields = JsonConvert.DeserializeObject<List<ColumnSorting>>(sortHistory);
            }

            // If no history is stored but the existing list is populated, return the existing list.
            if (fields == null || fields.Count == 0)
            {
                if (existingList != null && existingList.Count > 0)
                {
                    return existingList;
                }
            }

            // An empty list comes back when neither source has entries. Null comes back when the
            // stored text is the JSON literal null and existingList is empty.
            return fields;
        }

        public static void SetSortHistory(List<ColumnSorting> list)
        {
            if (list.Count > 0)
            {
                _ = EIOBoardData.DABoard.CurrentUser.UserSys;

                var json = JsonConvert.SerializeObject(list);
                if (!string.IsNullOrEmpty(json))
                {
                    DASettings.GridColumnSortHistory = json;
                }
            }
        }
    }
}
