using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DataClient;
using DataService;

namespace Dalc.ExternalGuide
{
    /// <summary>
    /// Вид внешнего справочника: TXT - классификация текстом, остальные - дерево значений по категориям (колонкам)
    /// </summary>
    public enum ExternalGuideTypesEnum
    {
        TXT = 0,
        TREE = 1
    }

    /// <summary>
    /// Внешний справочник ([dbo].[ExternalGuide])
    /// </summary>
    public class ExternalGuide
    {
        public Guid ExtGuideId { get; set; }
        public string Name { get; set; }
        public int EGType { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// Категория значений справочника: колонка таблицы вызовов ([dbo].[ExternalGuideMeta])
    /// </summary>
    public class ExternalGuideMeta
    {
        public Guid ExtGuideMetaId { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// Значение справочника ([dbo].[ExternalGuideData]); значения образуют дерево
    /// </summary>
    public class ExternalGuideData
    {
        public Guid ExtGuideDataId { get; set; }
        public Guid ExtGuideId { get; set; }
        public string Value { get; set; }
        public ExternalGuide Guide { get; set; }
        public ExternalGuideData Parent { get; set; }
        public ExternalGuideMeta Meta { get; set; }

        public override string ToString()
        {
            return Value;
        }
    }

    /// <summary>
    /// Чтение внешних справочников
    /// </summary>
    public class ExternalGuideDALC : BasicDalc<ExternalGuideDALC>
    {
        private ExternalGuideDALC()
        {
        }

        /// <summary>
        /// Все справочники и их значения, связанные между собой
        /// </summary>
        public List<ExternalGuideData> GetGuidesData(out List<ExternalGuide> _guides)
        {
            using (DataServiceClient serviceClient = DataServiceClient.Create())
            {
                var command = new DataCommand
                {
                    CommandText = "SELECT [ExtGuideId], [Name], [EGType] FROM [dbo].[ExternalGuide] ORDER BY [Name]; " +
                                  "SELECT [ExtGuideMetaId], [Name] FROM [dbo].[ExternalGuideMeta]; " +
                                  "SELECT [ExtGuideDataId], [ExtGuideId], [ParentId], [ExtGuideMetaId], [Value] FROM [dbo].[ExternalGuideData]",
                    CommandType = CommandType.Text
                };
                DataSet ds = serviceClient.ExecuteQuery(command);
                _guides = ds.Tables[0].Rows.Cast<DataRow>().Select(x => new ExternalGuide
                    {
                        ExtGuideId = (Guid)x["ExtGuideId"],
                        Name = (string)x["Name"],
                        EGType = Convert.ToInt32(x["EGType"])
                    }).ToList();
                var guides = _guides.ToDictionary(x => x.ExtGuideId);
                var metas = ds.Tables[1].Rows.Cast<DataRow>().ToDictionary(x => (Guid)x["ExtGuideMetaId"],
                    x => new ExternalGuideMeta { ExtGuideMetaId = (Guid)x["ExtGuideMetaId"], Name = (string)x["Name"] });
                var rows = ds.Tables[2].Rows.Cast<DataRow>().ToList();
                var data = rows.ToDictionary(x => (Guid)x["ExtGuideDataId"], x => new ExternalGuideData
                    {
                        ExtGuideDataId = (Guid)x["ExtGuideDataId"],
                        ExtGuideId = (Guid)x["ExtGuideId"],
                        Value = x["Value"] as string
                    });
                foreach (var row in rows)
                {
                    var item = data[(Guid)row["ExtGuideDataId"]];
                    ExternalGuide guide;
                    guides.TryGetValue(item.ExtGuideId, out guide);
                    item.Guide = guide;
                    if (!row.IsNull("ParentId"))
                        item.Parent = data.ContainsKey((Guid)row["ParentId"]) ? data[(Guid)row["ParentId"]] : null;
                    if (!row.IsNull("ExtGuideMetaId"))
                        item.Meta = metas.ContainsKey((Guid)row["ExtGuideMetaId"]) ? metas[(Guid)row["ExtGuideMetaId"]] : null;
                }
                return data.Values.ToList();
            }
        }
    }
}
