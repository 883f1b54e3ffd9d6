using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using CydeDor.BasicData;
using GlobalLibrary;

namespace CydeDor.DataAccess
{
    /// <summary>
    /// The cached statuses of the logged-in user's organisation (eb_GetAvailableStatuses).
    /// </summary>
    public class DAStatus : DataAccessBase<BDStatus>
    {
        public static DAStatus CurrentObject { get; } = new DAStatus();

        protected override DataSet LoadDataSet(DABoard daBoard)
        {
            return daBoard.ExecuteDataSet(Global.DBGetAvailableStatuses, "OrganizationSys", daBoard.CurrentUser.OrganizationSys);
        }

        /// <summary>The position of the status in the list, or -1.</summary>
        public int IndexOf(int? statusSys)
        {
            return statusSys.HasValue ? base.IndexOf(statusSys.Value) : -1;
        }

        /// <summary>All statuses.</summary>
        public static List<BDStatus> FilterList()
        {
            return FilterList(null, null, null);
        }

        /// <summary>
        /// The statuses the organisation filter lets through (all when it is not set or takes all
        /// statuses), for the location (statuses of no location always) and of the status type.
        /// </summary>
        public static List<BDStatus> FilterList(int? organizationFilterSys, int? locationSys, int? statusTypeSys)
        {
            return OrganizationFilters.Apply(CurrentObject.List, organizationFilterSys, FilterDataTypes.Statuses, f => f.AllStatuses)
                .Where(s => !locationSys.HasValue || locationSys.Value <= 0 || !s.LocationSys.HasValue || s.LocationSys == locationSys)
                .Where(s => !statusTypeSys.HasValue || statusTypeSys.Value <= 0 || s.StatusTypeSys == statusTypeSys)
                .ToList();
        }

        /// <summary>
        /// A 16×16 swatch of the colour; <paramref name="border"/> draws a dark frame around it.
        /// An empty colour gives a transparent image.
        /// </summary>
        public static Image GenerateImage(Color color, bool border)
        {
            Bitmap bitmap = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.Transparent);
                if (!color.IsEmpty)
                {
                    using (SolidBrush brush = new SolidBrush(color))
                        g.FillRectangle(brush, 2, 2, 12, 12);
                }
                if (border)
                    g.DrawRectangle(Pens.DimGray, 1, 1, 13, 13);
            }
            return bitmap;
        }
    }

    /// <summary>
    /// Applies an organisation filter to a cached list.
    /// </summary>
    internal static class OrganizationFilters
    {
        public static List<T> Apply<T>(List<T> list, int? organizationFilterSys, FilterDataTypes type, Func<BDOrganizationFilter, bool> takesAll)
            where T : IBasicData
        {
            if (!organizationFilterSys.HasValue || organizationFilterSys.Value <= 0)
                return new List<T>(list);
            BDOrganizationFilter filter = DAOrganizationFilter.CurrentObject.ItemBySys(organizationFilterSys.Value);
            if (filter == null || takesAll(filter))
                return new List<T>(list);
            List<int> keys = DAOrganizationFilterDetail.FilterDataSys(organizationFilterSys.Value, type, null, null);
            return list.Where(x => keys.Contains(x.Sys)).ToList();
        }
    }
}
