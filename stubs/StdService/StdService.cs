// Stand-in for the business web service StdService.asmx: a small working replacement that keeps its
// data in memory, loaded from App_Data/seed.xml at first use and kept while the server runs.
namespace StdServiceStub
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Web.Hosting;
    using System.Web.Services;
    using BLL.WebService;
    using BLL.WebService.SysConfig;

    [WebService(Namespace = "http://tempuri.org/")]
    public class StdService : WebService
    {
        private static readonly object sync = new object();
        private static readonly SysDB db = LoadSeed();
        private static readonly 附件DataTable attachments = new 附件DataTable();
        private static readonly Dictionary<string, int> counters = new Dictionary<string, int>();

        private static SysDB LoadSeed()
        {
            SysDB seed = new SysDB();
            seed.ReadXml(HostingEnvironment.MapPath("~/App_Data/seed.xml"));
            seed.AcceptChanges();
            return seed;
        }

        [WebMethod]
        public SysDB GetSysDB()
        {
            lock (sync)
            {
                SysDB copy = new SysDB();
                copy.Merge(db);
                return copy;
            }
        }

        /// <summary>The next unused ID of the table: one past the largest there and past all handed out.</summary>
        [WebMethod]
        public int GetCounter(string 表名)
        {
            lock (sync)
            {
                int last;
                if (!counters.TryGetValue(表名, out last))
                {
                    DataTable table = 表名 == attachments.TableName ? attachments : db.Tables[表名];
                    last = table.Rows.Cast<DataRow>().Select(r => (int)r[0]).DefaultIfEmpty(0).Max();
                }
                counters[表名] = ++last;
                return last;
            }
        }

        [WebMethod]
        public string SaveFacts(违章事实DataTable 违章事实)
        {
            return Save(db.违章事实, 违章事实);
        }

        [WebMethod]
        public string SaveAttachments(附件DataTable 附件)
        {
            return Save(attachments, 附件);
        }

        [WebMethod]
        public 附件DataTable GetAttachments(主体种类 主体种类, int 主体对象ID)
        {
            lock (sync)
            {
                附件DataTable result = new 附件DataTable();
                foreach (附件Row row in attachments)
                {
                    if (row.主体种类 == 主体种类.ToString() && row.主体对象ID == 主体对象ID) result.ImportRow(row);
                }
                return result;
            }
        }

        /// <summary>Where the web server serves the file AcceptPhotos.aspx stored.</summary>
        [WebMethod]
        public string GetAttachmentUrl(int 附件ID, string 附件类型)
        {
            return new Uri(Context.Request.Url, AcceptPhotos.Folder + 附件ID + "." + 附件类型).ToString();
        }

        /// <summary>
        /// Applies the added, changed and deleted rows; answers "OK" or the failure's message. As in a
        /// database, a changed or deleted row that is no longer there fails the whole save.
        /// </summary>
        private static string Save(DataTable target, DataTable changes)
        {
            lock (sync)
            {
                try
                {
                    if (changes != null)
                    {
                        foreach (DataRow row in changes.Rows)
                        {
                            if (row.RowState != DataRowState.Added && target.Rows.Find(row[0, DataRowVersion.Original]) == null)
                                throw new DBConcurrencyException("Concurrency violation: row " + row[0, DataRowVersion.Original] + " is no longer there.");
                        }
                        target.Merge(changes);
                    }
                    target.AcceptChanges();
                    return "OK";
                }
                catch (Exception ex)
                {
                    target.RejectChanges();
                    return ex.Message;
                }
            }
        }
    }
}
