using Newtonsoft.Json.Linq;
using BalancePubLib.DAL;
using Newtonsoft.Json;
using BalancePubLib.Common;
using BalancePubLib.BLL;

namespace BalancePubLib.Import
{
    /// <summary>导入基础类
    /// 
    /// </summary>
    public abstract class DefaultImport
    {
    }
}
