/*
 * Describes one download step: the type to fetch, its request settings, a display name, a progress
 * percent and an ordering index. ToApiDlownloadRequest copies the session, paging and timestamp
 * fields from DownConfiguration into a new request of the chosen subtype, fixes APIVersion at 2,
 * and takes ToolType from GloabConfig.
 */
#region

using System;
using BalancePubLib.BLL;
using BalancePubLib.Model.Request;

#endregion

namespace BalancePubLib.Model
{
    public class DownSetting
    {
        public Type DownType { get; set; }

        public DownloadRequest DownConfiguration { get; set; }

        public string ShowName { get; set; }

        public int Percent { get; set; }
        public int OrderIndex { get; set; }
        public T ToApiDlownloadRequest<T>() where T : DownloadRequest, new()
        {
            // DownConfiguration must be set before this call; any field not copied below keeps the
            // new instance's default.
            var apidto = new T();
            apidto.AppName = DownConfiguration.AppName;
            apidto.AppVersion = DownConfiguration.AppVersion;
            apidto.APIVersion = 2;
            apidto.PKV = DownConfiguration.PKV;
            apidto.TenantCode = DownConfiguration.TenantCode;
            apidto.SessionKey = DownConfiguration.SessionKey;
            apidto.Ids = DownConfiguration.Ids;
            apidto.IsWriteDB = DownConfiguration.IsWriteDB;
            apidto.ReponseType = DownConfiguration.ReponseType;
            apidto.RequestCount = DownConfiguration.RequestCount;
            apidto.StartId = DownConfiguration.StartId;
            apidto.ValueType = DownConfiguration.ValueType;
            apidto.Timestamp = DownConfiguration.Timestamp;
            apidto.MaxDeleteId = DownConfiguration.MaxDeleteId;
            apidto.ToolType = GloabConfig.ToolType;
            return apidto;
        }
    }
}
