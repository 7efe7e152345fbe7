/*
 * Holds one interview record (笔录) in memory and handles its loading, saving, report export and
 * auto-save. A record is built either empty (state New) or from an ID, which switches it to Modify
 * and loads it through a local or network reader chosen by GlobalParam.IsLocalNet. The loaded data
 * sits in a static BiluDataCache that every instance and the static content helpers share.
 * BiluDataComputingCenter keeps a backup of that cache to detect changes and to roll back after a
 * failed save. Saving picks one of four savers by state and network mode, and after the first
 * successful save the record moves to Modify. Reports and Word files are built from a copy of the
 * cache, so exporting does not touch the live data.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Talrilix.braderio.Model.Bilu.DbTable;
using Talrilix.braderio.Model.Bilu.Enum;
using Talrilix.braderio.Model.Bilu.Entity;
using Talrilix.braderio.Model.Common.Core;
using Talrilix.braderio.Model.Common.Parameter;
using TalriLix.BaseBLL.Common;
using TalriLix.BaseDAL.InnerApi;
using TalriLix.BaseUtils;
using Talrilix.Braderio.Bilu.Bll.Common;
using Talrilix.Braderio.Bilu.Bll.BiluCore.GetBiluData;
using Talrilix.Braderio.Bilu.Bll.BiluCore.SaveBilu;
using Talrilix.Braderio.Bilu.Bll.ServRequest.BiluCore;
using Talrilix.Model.Attribute;
using Talrilix.Report.ReportExport;
using Talrilix.Report.ReportExport.Bilu;
using Talrilix.Report.ReportExport.Bilu.Frx;
using FastReport;
using Talrilix.Braderio.Bilu.Bll.BiluCore.SaveBiluData;
using Talrilix.Utils;
using System.Text.RegularExpressions;
using CommonDataCache = Talrilix.Braderio.Bilu.Bll.Common.DataCache;

namespace Talrilix.Braderio.Bilu.Bll.BiluCore
{
	/// <summary>
	/// 笔录的基类对象，
	/// 提供缓存笔录从服务器读取的方法，
	/// 缓存笔录的保存，导出报表和Word文档的方法等。
	/// </summary>
	[Serializable]
	public abstract class BaseBilu : IDisposable
	{
		/// <summary>
		/// 笔录ID为空时，表示新建的笔录还没有保存到数据库中，
		/// 所有操作都在把这一个共享的缓冲中进行，确保所有操作界面笔录内容都一致
		/// </summary>
		public string Blid;

		/// <summary>
		/// 标记是否已经保存到数据库中
		/// </summary>
		public bool HasSave2Db;

        /// <summary>
        /// 笔录类型
        /// </summary>
        public BiluTypeEnum BiluType;

        /// <summary>
        /// 缓存数据，
        /// </summary>
        public static BiluDataCache DataCache { get; private set; }

        /// <summary>
        /// 笔录内容样式
        /// </summary>
        public BiluContentStyle ContentSytle;
		/// <summary>
		/// 笔录内容表，笔录的问答内容
		/// </summary>
		public List<TemplateStr> QueAndAnsCache = new List<TemplateStr>();
		/// <summary>
		/// 数据缓冲初始化后，ID赋值前的状态是新建，
		/// 数据初始化后，ID有值之前处于载入状态为修改，
		/// </summary>
		public BiluStateEnum NoteState;

        //某些场合笔录业务消息的公共类，需要根据不同应用场合赋值
        public NotificationMsg BusinessMsg;

        // 提示条的状态内容
        public string NewStateContent;

        /// <summary>
        /// 首部的问答内容
        /// </summary>
        public string HeadContent;

        /// <summary>
        /// 笔录数据更新计算中心
        /// </summary>
        public BiluDataComputingCenter ComputingCenter;

        /// <summary>
        /// 设置缓存数据
        /// </summary>
        /// <param name="myDataCache">缓存数据</param>
        public void SetDataCache(BiluDataCache myDataCache)
        {
            DataCache = myDataCache;
        }

        // 笔录的构造函数
        /// <summary>
        /// 构造函数，new 笔录用
        /// </summary>
        protected BaseBilu()
        {  
            // DataCache is static, so each new record replaces the cache for every instance and
            // for GetWdnrPublicData. The cache has to exist before the computing center, which is
            // built around it on the next line.
            DataCache = new BiluDataCache();//先要把缓冲新建对象
            ComputingCenter = new BiluDataComputingCenter(DataCache);//计算类的实例化
            NoteState = BiluStateEnum.New;
            Blid = "";
            NewStateContent = "请先填写完案件人员信息，然后再点击开始笔录按钮进行笔录。";
            BusinessMsg= new NotificationMsg();
            // SetBusinessMsg is abstract and runs here, inside the base constructor. An override
            // therefore runs before the derived constructor body, and only base fields such as
            // BusinessMsg are set up by then.
            SetBusinessMsg();
            // On every construction, a data table from PubMethodBll is pushed into the report
            // module's cache, so that the report exporters have lookup data before any export.
            Talrilix.Report.ReportExport.CommonFunc.DataCacheRs.InitDataCache(PubMethodBll.GetDataTableFromDataCache());
        }

		/// <summary>
		/// 笔录构造函数，笔录id不为空的情况
		/// </summary>
		/// <param name="blid">笔录ID</param>
		protected BaseBilu(string blid)
			: this()
		{
			try
			{
				Blid = blid;
                // The state must be Modify before InitBiluData runs, because that method returns
                // at once, without loading, while the state is still New.
                NoteState = BiluStateEnum.Modify;
				BllResponse resp = InitBiluData(Blid);
				// A failed load is only logged. The object is still built, with whatever the
				// reader put into the cache.
				if (resp.IsError)
				{
					Logger.Error("根据笔录ID初始化笔录数据失败:" + resp.ErrorCode + resp.ErrorFulMsg);
				}
				// A record with Scbz "1" opens read-only, and SaveBiluData then refuses to save
				// it.
				if (DataCache.BlInfo!=null&&DataCache.BlInfo.Scbz=="1")
				{
                    NoteState = BiluStateEnum.ReadOnly;
				}
                // The computing center is rebuilt after loading, so that it is built around the
                // loaded cache and not the empty one from the chained constructor.
                ComputingCenter = new BiluDataComputingCenter(DataCache);
			}
			catch (Exception ex)
			{
				// Any exception is wrapped, with the original exception's text appended to the
				// message, so callers see a plain Exception.
				throw new Exception("构造函数根据笔录ID初始化笔录数据失败" + ex);
			}
		}

		/// <summary>
		/// 根据笔录ID载入笔录
		/// </summary>
		/// <param name="id">笔录ID</param>
		/// <returns></returns>
		public BllResponse InitBiluData(string id)
		{
			BllResponse resp = new BllResponse();
			// A new record has nothing stored yet, so an empty, successful response is returned.
			if(NoteState == BiluStateEnum.New) return resp;//对于新建的笔录不需要初始化

			IGetBiluDbData get;
			if (GlobalParam.IsLocalNet)
			{
				get = new LocalGetBiluDbData();
			}
			else//租赁模式
			{
				get = new NetGetBiluDbData();
			}
			// The reader fills the shared DataCache directly. The response only reports success or
			// failure.
			resp = get.GetBiluData(id, DataCache);//从服务器（本地或是网络版）获取数据
			return resp;
		}

		/// <summary>
		/// 新建笔录的案件，人员，笔录初始化数据
		/// </summary>
		/// <param name="para"></param>
		/// <returns></returns>
		public virtual BllResponse InitBiluData(BiluEditConstructorParam para)
		{
			BllResponse resp = new BllResponse();
			try
			{
				//缓冲BiluAjInfo 案件信息缓冲
				DataCache.AjInfo.Id = para.Ajid;
				DataCache.AjInfo.Ajbh = para.AjCode;
				DataCache.AjInfo.Ajmc = para.AjName;
				DataCache.AjInfo.Afsj = para.Afsj;
				DataCache.AjInfo.Aybh = para.AJAy;
				// Ajzl is first turned into its integer value and then into a string. For example,
				// an enum member with value 2 is stored as "2", not as its name.
				DataCache.AjInfo.Ajzl = Convert.ToInt32(para.Ajzl).ToString();//为出现问题用枚举显示，转换过
				DataCache.BlInfo.Xtid = para.Xtid;

				// A null person is skipped, so the list can stay empty for a new record.
				if (para.RyInfo != null)
				{
					DataCache.RyInfoList.Add(para.RyInfo);
				}
				return resp;
			}
			catch (Exception)
			{
				// Any failure while filling the cache is returned as code 998 rather than thrown.
				// Fields assigned before the failure stay in the cache.
				resp.ErrorCode = "998";
				resp.ErrorMsg = "加载案件摘要出错！";
				Logger.Info(resp.ErrorMsg);
				return resp;
			}
		}


		/// <summary>
		/// 保存笔录数据
		/// </summary>
		/// <returns>返回保存成功或是失败状态</returns>
		public virtual BllResponse SaveBiluData()
		{
			BllResponse resp = new BllResponse();
			SaveBiluBase saveBiluBase = null;
			// The saver is chosen from the state and the network mode: local or network, update
			// (Modify) or insert (New and NewRepeat).
			if (NoteState == BiluStateEnum.Modify && GlobalParam.IsLocalNet)
			{
				//局域网数据修改
				saveBiluBase = new LocalSaveBiluDataUpdate();
			}
			else if ((NoteState == BiluStateEnum.New || NoteState == BiluStateEnum.NewRepeat) && GlobalParam.IsLocalNet)
			{
				//局域网新增数据
				saveBiluBase = new LocalSaveBiluDataNew();
			}
			else if (NoteState == BiluStateEnum.Modify && !GlobalParam.IsLocalNet)
			{
				//租赁版数据修改
				saveBiluBase = new NetSaveBiluDataUpdate();
			}
			else if ((NoteState == BiluStateEnum.New || NoteState == BiluStateEnum.NewRepeat) && !GlobalParam.IsLocalNet)
			{
				//租赁版新增数据
				saveBiluBase = new NetSaveBiluDataNew();
			}
			else if (NoteState == BiluStateEnum.ReadOnly)
			{
				//错误的笔录状态
				throw new Exception("查看状态不能保存数据。");
			}
			// States that none of the branches above handle reach this point with no saver and are
			// thrown as an abnormal state.
			if (saveBiluBase == null)
			{
				throw new Exception("保存笔录失败，笔录状态异常。");
			}
			//网络服务可用性测试
			if(!GlobalParam.IsLocalNet)
			{
				// In network mode a lost connection returns code 996 before any saving is tried,
				// and the cache is neither changed nor rolled back.
				if(!GlobalParam.ConnectStatus)
				{
					resp.ErrorCode = "996";
					resp.ErrorMsg = "服务没有正常响应，请检查网络或联系系统管理员！";
					resp.ErrorFulMsg =
						string.Format("{0}{1}{2}", "服务没有正常响应，请检查网络或联系系统管理员！", Environment.NewLine,
						              GlobalParam.UnitServerContextUrl);
					Logger.Fatal("保存笔录数失败:" + resp.ErrorFulMsg);
					return resp;
				}
			}

			//开始真正的保存数据，数据保存到相应的服务器（局域网和统一服务器）里
			resp = saveBiluBase.DoSaveBilu(DataCache, ComputingCenter.DataCacheBak);
			if (!resp.IsError)
			{
				#region  保存数据成功后，笔录状态转换为修改状态

				//根据笔录库插入情况，存储笔录ID
				Blid = DataCache.BlInfo.Id;
				// After the first successful save the record moves to Modify, so later saves take
				// the update path with the ID that the saver wrote into BlInfo.
				NoteState = BiluStateEnum.Modify;//修改状态
                //备份计算业务数据
                ComputingCenter.CopyDataCache();
				if (!HasSave2Db) HasSave2Db = true;//置已经保存到数据库的标志 为真
				#endregion
			}
            else
            {
                // A failed save restores the cache from the backup held by the computing center.
                ComputingCenter.RollBackDataCache();
            }
			return resp;
		}

		/// <summary>
		/// 创建基走笔录报表对象
		/// </summary>
		/// <returns></returns>
		public ResultResponse<FastReport.Report> CreateFrxReport()
		{
			ResultResponse<FastReport.Report> resp = new ResultResponse<FastReport.Report>();

			try
			{
				// Exceptions from building the parameters or from the export are caught below and
				// returned as code 998.
				return (new BiluExportFrxReportBsn()).ExportReport(BuildReportParam());
			}
			catch (Exception)
			{
				resp.ErrorCode = "998";
				resp.ErrorMsg = "导出报表出错！";
				Logger.Info("CreateFrxReport" + resp.ErrorMsg);
				return resp;
			}
		}

		/// <summary>
		/// 按笔录缓冲对象导出笔录，一个笔录ID一个word文件
		/// </summary>
		/// <returns></returns>
        public BaseResponse ExportWordReport(string tempOutputPath)
		{
			BaseResponse resp = new BaseResponse();
			try
			{
				ReportTranslateParam para = BuildReportParam();
                // The Word export uses the same parameters as the FastReport export, so both show
                // the same data.
                resp = (new AsposeReportBsn()).ExportReport(para, tempOutputPath);
				return resp;
			}
			catch (Exception)
			{
				resp.ErrorCode = "998";
				resp.ErrorMsg = "导出报表出错！";
				Logger.Info(resp.ErrorMsg);
				return resp;
			}
		}

		/// <summary>
		/// 把缓冲数据自动暂存到本地访
		/// 本地暂存文件的名称是：询问人员姓名+案件编号
		/// </summary>
		/// <returns></returns>
		public virtual BllResponse CopyDataToLocalDir()
		{
			IAutoSaveBilu autoSave = new AutoSaveBilu();
			// A local copy is written only when the cache differs from its backup. Otherwise code
			// 999 reports that nothing changed.
			if(ComputingCenter.IsChangeData())
			{
				// The temporary copy is saved under the logged-in user's name together with the
				// shared cache.
				return autoSave.SaveTempBilu(BaseDataCache.Userinfo.UserName, DataCache);
			}
			return new BllResponse(){ErrorCode = "999", ErrorMsg = "数据集合无变更"};
		}

        /// <summary>
        /// 上传笔录快照内容(在笔录有更新时上传)
        /// </summary>
        public virtual void UploadBlContent()
        {
            // Uploading goes ahead in local-network mode or, in network mode, only when the
            // connection is up.
            if (!(GlobalParam.IsLocalNet|| GlobalParam.ConnectStatus))
            {
                Logger.Info("离线状态无法上传快照");
                return;
            }
            //检查笔录是否有变化 若有 则提交
            if (ComputingCenter.IsChangeData())
            {
                //上传笔录更新内容
                if (DataCache.BlInfo?.Wdnr?.Length > 0)
                {
                    // Only a changed record with non-empty Wdnr is sent, as stored in BlInfo,
                    // together with the current Blid.
                    SaveBiluHistoryRequest request = new SaveBiluHistoryRequest();
                    request.BlId = Blid;
                    request.Content = DataCache.BlInfo.Wdnr;
                    BaseResponse response = DbServer.ApiClient.Execute<BaseResponse>(request, 30);
                    // A failed upload is logged only; nothing is retried and nothing is thrown.
                    if (response.IsError)
                    {
                        Logger.Error("上传快照失败" + response.ErrorCode + response.ErrorFulMsg);
                    }
                }
            }

        }
		/// <summary>
		/// 从数据缓冲中创建DataSetCache，把数据缓冲中的数据拷贝到DataSetCache的数据表中
		/// </summary>
		/// <returns></returns>
		private BiluFrxDataCache GetDataSetByDataCache()
		{
			BiluFrxDataCache dsCache = new BiluFrxDataCache();
            // The report is built from a copy of the cache, so that the live cache is not touched
            // by the export.
            BiluDataCache biluDataCacheCopy = DataCache.Copy();
            dsCache.Aj = new List<T_Core_AJ>() { biluDataCacheCopy.AjInfo };//案件摘要信息
            dsCache.Bl = new List<T_BL_BL>() { biluDataCacheCopy.BlInfo };//笔录信息
            //笔录的多个人员，建立在询问人员的周围 通过名称来过滤

            if (biluDataCacheCopy.RyInfoList.Find(x => x.ryjslx == "10") != null)
            {
                //自己
                dsCache.Ry = new List<T_Core_RY>() { biluDataCacheCopy.RyInfoList.Find(x => x.ryjslx == "10") };
            }
            else//没有自己 取前3人
            {
                // With no person with ryjslx "10" and an empty list, Ry stays unset.
                if (biluDataCacheCopy.RyInfoList.Count > 0)
                {
                    dsCache.Ry = new List<T_Core_RY>() { biluDataCacheCopy.RyInfoList[0] };
                }
            }
            if (biluDataCacheCopy.RyInfoList.Count > 1)
            {
                // Ry1 ends as RyInfoList[1] whenever there are two or more persons, whichever
                // branch ran above. Example: three persons, none with ryjslx "10", gives Ry = [0],
                // Ry1 = [1] and Ry2 = [2].
                dsCache.Ry1 = new List<T_Core_RY>() { biluDataCacheCopy.RyInfoList[1] };
            }
            // A fourth or later person is never passed to the report.
            if (biluDataCacheCopy.RyInfoList.Count > 2)
            {
                dsCache.Ry2 = new List<T_Core_RY>() { biluDataCacheCopy.RyInfoList[2] };
            }
			return dsCache;
		}

		/// <summary>
		/// 根据模版里字段与数据DataSource关系，创建一一对应的数据字典对象，多个数据源自动创建
		/// </summary>
		/// <returns>数据字典对象</returns>
		public Dictionary<string, string> GetDictionaryByDataCache()
		{
            return new Dictionary<string, string>();
		}

		/// <summary>
		/// 是否需要询问开始弹出提示框
		/// </summary>
		/// <returns></returns>
		public virtual bool IsShowNotificationForm()
		{
			bool isshow = false;
            // Only a record that has not been saved yet (New or NewRepeat) can show the prompt. A
            // loaded record in Modify always returns false.
            if (NoteState == BiluStateEnum.New || NoteState == BiluStateEnum.NewRepeat)
			{
                // The prompt shows only when the interview count Xwcs is exactly "1". For example,
                // "2" or an empty value gives false.
                if (!string.IsNullOrEmpty(DataCache.BlInfo.Xwcs)
                    && DataCache.BlInfo.Xwcs == "1")
				{
					isshow = true;
				}
			}
			return isshow;
		}

		/// <summary>
		/// 是否需要询问开始弹出监护人告知书
		/// </summary>
		/// <returns></returns>
		public virtual bool IsNeedGuardianNotice()
		{
			bool isNeedShow = false;
			// The base class never asks for a guardian notice. Derived records override this
			// method to decide.
			return isNeedShow;
		}

		/// <summary>
		/// 根据笔录文档缓冲数据，生成笔录报表对象数据缓冲
		/// </summary>
		/// <returns></returns>
		private ReportTranslateParam BuildReportParam()
		{
			try
			{
				// IsSuojin is true for every content style except Normal. BlContent is the
				// decrypted text from GetWdnrPublicData.
				return new ReportTranslateParam
				{
					FrxDataSource = GetDataSetByDataCache(),
					IsSuojin = this.ContentSytle == BiluContentStyle.Normal?false:true,
					BiluType = this.BiluType,
					BlContent = GetWdnrPublicData(),
					PrintConfig = PubMethod.PrintConfig()
				};
			}
			catch (Exception ex)
			{
				// The failure is rethrown with the inner exception's text, and both export methods
				// turn it into code 998.
				throw new Exception("BuildReportParam 方法报错：" + ex);
			}
		}

		/// <summary>
		/// 检查笔录数据缓冲是否有变化
		/// </summary>
		/// <returns></returns>
		public bool IsChangeData()
		{
			return ComputingCenter.IsChangeData();
		}

		/// <summary>
		/// 获取笔录的开始时间
		/// </summary>
		/// <returns></returns>
		public DateTime GetKssj()
		{
			// Only a start time of exactly 14 characters is converted. Null, missing or other
			// lengths fall back to the current time.
			if (DataCache.BlInfo != null && DataCache.BlInfo.Kssj?.Length == 14)
			{
				return DateTime.Parse(DataConvert.FourtToDate(DataCache.BlInfo.Kssj));
			}
			return DateTime.Now;
		}

		/// <summary>
		/// 获取笔录的结束时间
		/// </summary>
		/// <returns></returns>
		public DateTime GetJssj()
		{
			// Same rule as GetKssj: only a 14-character end time is converted, and otherwise the
			// current time is returned.
			if (DataCache.BlInfo != null && DataCache.BlInfo.Jssj?.Length == 14)
			{
				return DateTime.Parse(DataConvert.FourtToDate(DataCache.BlInfo.Jssj));
			}
			return DateTime.Now;
		}

		/// <summary>
		/// 获取笔录的首部内容
		/// </summary>
		/// <returns></returns>
		public virtual string GetHeadContent()
		{
            string headcontent = "";
            // With an empty list the result is "". When the list has entries but none match the
            // record type's code, Find returns null and null is returned.
            if (CommonDataCache.HeadContentList.Count>0)
            {
                headcontent = CommonDataCache.HeadContentList.Find(x => x.Bllxbh == BiluType.GetBiluCode())?.HeadContent;
            }
            if(headcontent!=null)
            {
                // Template markers are turned into display labels. For example, "W~姓名？" becomes
                // "问：姓名？" and "D~" becomes "答：".
                headcontent = headcontent.Replace("W~", "问：");
                headcontent = headcontent.Replace("D~", "答：");
            }
            return headcontent;
        }

		/// <summary>
		/// 获取笔录的笔录编写预览问答内容
		/// </summary>
		public void GetDefaultTemplateContent()
		{
            string headcontent = "";
            if (CommonDataCache.HeadContentList.Count>0)
            {
                headcontent = CommonDataCache.HeadContentList.Find(x => x.Bllxbh == BiluType.GetBiluCode())?.DefalultTemplateContent;
            }
            // When no template exists or it is empty, QueAndAnsCache keeps its previous content.
            if (!string.IsNullOrEmpty(headcontent))
            {
                headcontent = headcontent.Replace("W~", "问：");
                headcontent = headcontent.Replace("D~", "答：");
                // The template is split on CRLF line breaks, and each line is passed to buildWdnr
                // to build the question-and-answer list.
                QueAndAnsCache = PubMethod.buildWdnr(Regex.Split(headcontent, "\r\n"));
            }
		}

        /// <summary>
        /// 子类必须重写方法
        /// </summary>
		public abstract void SetBusinessMsg();
        
        /// <summary>
        /// 获取笔录问答内容（保密处理）
        /// </summary>
        /// <returns></returns>
        public static string GetWdnrPublicData()
        {
            string wdnr = "";
            // This method is static and reads the shared DataCache, so it returns the content of
            // the most recently built or set cache. Null BlInfo or empty Wdnr gives "".
            if (string.IsNullOrEmpty(DataCache.BlInfo?.Wdnr))
            {
                return wdnr;
            }
            // Decryption uses the same key as SetWdnrProtectedData, so the two methods must be
            // changed together.
            return ContentEncrypt.Decrypt(DataCache.BlInfo.Wdnr, "<CONTENT_ENCRYPT_KEY>");
        }

        /// <summary>
        /// 设置笔录问答内容保密 执法办案时调用
        /// </summary>
        /// <param name="wdnr"></param>
        /// <returns></returns>
        public static string SetWdnrProtectedData(string wdnr)
        {
            // Null or empty input is returned unchanged, without encryption.
            if (string.IsNullOrEmpty(wdnr))
            {
                return wdnr;
            }
           return ContentEncrypt.Encrypt(wdnr, "<CONTENT_ENCRYPT_KEY>");
        }


        /// <summary>
        /// 生成导出文件名 询问对象姓名+笔录类型+笔录日期
        /// </summary>
        /// <returns></returns>
        public string BuildExportFileName()
        {
            StringBuilder strb = new StringBuilder();
            // The first person in the list is taken as the interviewee. When the list is empty or
            // the name is blank, the name part and its "+" are left out.
            if (DataCache.RyInfoList.Count > 0 && !string.IsNullOrEmpty(DataCache.RyInfoList[0]?.Xm))
            {
                strb.Append(DataCache.RyInfoList[0]?.Xm);
                strb.Append("+");
            }
            strb.Append(BiluType.GetBiluName());
            if (!string.IsNullOrEmpty(DataCache.BlInfo.Xwcs))
            {
                strb.Append("+");
                 // For example, Xwcs "2" adds "+第2次". The name always ends with "+" and a
                 // ten-digit month-day-hour-minute-second stamp.
                 strb.Append("第" + DataCache.BlInfo.Xwcs + "次");
            }
            strb.Append("+");
            strb.Append(DateTime.Now.ToString("MMddHHmmss"));
            // Only backslashes are removed from the finished name. Other characters are kept as
            // they are.
            return strb.ToString().Replace("\\","");
        }
        /// <summary>
        /// 当前对象是否被释放过了
        /// </summary>
		private bool _alreadyDisposed = false;

		/// <summary>
		/// 实现IDisposable命令，主要是释放非托管资源
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		/// <summary>
		/// IDisposable函数用于释放资源
		/// </summary>
		/// <param name="isDisposing"></param>
		protected virtual void Dispose(bool isDisposing)
		{
			// Repeated calls return here, so disposing twice does nothing. The base class frees no
			// resources of its own, so overrides add their own cleanup.
			if (_alreadyDisposed) return;
			_alreadyDisposed = true;
		}
    }
}
