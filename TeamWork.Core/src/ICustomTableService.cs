/*
 * Loads custom-table rows as JSON objects, either one id or a list of ids.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace TeamWork.Core
{
    public interface ICustomTableService
    {
        JObject GetSingle(Setting customSetting, int id);
        IList<JObject> GetList(Setting customSetting, IList<int> ids);
    }
}
