/*
 * Static coordinator for two user configurations, one on a removable card and one under the PC
 * base folder, plus an admin configuration, all held in shared static fields. Detection runs in
 * order: IsHaveSdCard fills the drive list, IsHaveCIDInSD loads or creates the card's CID folder,
 * and the PC-side methods then use that CID to find the matching PC folder. Most other methods
 * forward to the UserConfig or AdminConfig instances. The writers snapshot both config files
 * before saving and restore the snapshots if either save fails. The multi-device lookup rebuilds
 * _configListPC from disk, and a matching login can replace _configPC with one of its entries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace SleepScan {
	public static class ConfigControl {
		// === 定数
		public const	string	CONFIG_FILENAME		= "SL500.cfg";		// 設定ファイル名
        /// <summary>
        /// Appended directly to a drive root or to the base folder plus a backslash, with no
        /// separator added in between, to form the folder that holds the CID subfolders.
        /// </summary>
        public const string PATH_INFO = "BRARAVIA\\SL503\\";
		// === クラス変数
		public static	UserConfig		_configSD		= new UserConfig(true);
		public static	UserConfig		_configPC		= new UserConfig(false);
		/// <summary>
		/// Filled by GetAllUserListInPC with one entry per readable CID folder. ListIndex values
		/// handed out by GetAllUserIdListInPC index into this list.
		/// </summary>
		public static	List<UserConfig>	_configListPC	= new List<UserConfig>();
		// === クラス変数
		public static	AdminConfig		_configAdmin	= new AdminConfig();

        /// <summary>
        /// Null until IsHaveSdCard runs, so IsHaveCIDInSD must not be called before it.
        /// </summary>
        private static List<string> _usbList;
        
		///==========================================================================
		/// <summary>
		/// USB接続されたSDカードがあるか確認する
		/// </summary>
		/// <returns>SDカードがあればtrue。</returns>
		public static bool IsHaveSdCard()
		{
            // Refreshes the cached drive list on every call, which is what IsHaveCIDInSD then
            // walks.
            _usbList = Common.GetUsbInfo();
            return _usbList.Count > 0;
		}
        ///==========================================================================
        /// <summary>
        /// SDカードのCIDフォルダ有無確認（SDカードを挿したか)
        /// </summary>
        /// <returns></returns>
        public static bool IsHaveCIDInSD()
        {
            // The first pass tries to read an existing CID folder on each drive. The second pass
            // runs only when none is found, and it creates a folder on the first drive where
            // creation succeeds.
            string path=string.Empty;
            foreach (string usb in _usbList)
            {
                path = usb + PATH_INFO;
                if (_configSD.ReadCID(path) == true) return true;//CIDからトリミング成功（ビンゴ）
            }
            foreach (string usb in _usbList)
            {
                // Called once per drive with no drive argument, so each drive in the second pass
                // is offered the same lookup.
                string cid = Common.GetSDCardFolderName4();
                if (!string.IsNullOrEmpty(cid))
                {
                    path = usb + PATH_INFO;
                    if (_configSD.CreateCIDFolder(path, cid)) return true;//CIDフォルダ作成成功
                }
            }
            return false;
        }
		///==========================================================================
		/// <summary>
		/// PC内にある全GW601本体のCIDフォルダ有無確認
		/// </summary>
		/// <returns>NESに存在したら、trueを返す。
		///			無かったら、falseを返す。</returns>
		public static bool IsHaveCIDInPC()
		{
			// Looks up the PC folder for the CID already read from the card, so this gives a
			// useful result only after the card CID has been loaded.
			string	sDirName = Common.GetBaseFolder() + "\\" + PATH_INFO;
            if (_configPC.ReadCID(sDirName, _configSD.CID) == true) return true;
			return false;
		}
		///==========================================================================
		/// <summary>
		/// 機器本体のシリアルナンバーでフォルダを作成する
		/// </summary>
		/// <returns>作成成功時はtrue,失敗時はfalseを返す</returns>
		public static bool CreateCIDFolderInPC()
		{
			return _configPC.CreateCIDFolder();
		}

		///==========================================================================
		/// <summary>
		/// SDカードから読みだした情報で、自動でフォルダ名を修正する。
		/// </summary>
		/// <returns>作成成功時はtrue,失敗時はfalseを返す</returns>
		public static bool RenameCIDFolderInPC()
		{
			// Renames the PC folder to the card's CID. The card CID must already be loaded.
			return _configPC.RenameCIDFolder(_configSD.CID);
		}

		///==========================================================================
		/// <summary>
		/// SLから持ってきたconfigファイルを読み込む
		/// </summary>
		/// <returns>作成成功時はtrue,失敗時はfalseを返す</returns>
		public static bool IsHaveConfigInSD()
		{
            // The short-circuit means the config is read only when the file exists. A missing file
            // gives false without a read attempt.
            return _configSD.IsHaveConfigFile() && _configSD.ReadConfigfile();
		}
        ///==========================================================================
        /// <summary>
        /// 本体にあるCIDとconfigファイルとの比較
        /// </summary>
        /// <remarks>全機器共通で同一ならこっち</remarks>
        /// <returns></returns>
        public static bool CompareConfigAndCID()
        {

            // 指定ユーザーの読み込みテスト
            if (string.IsNullOrEmpty(_configPC.CID) || string.IsNullOrEmpty(_configSD.CID))
            {
                //エラーダイアログ（本体にCIDが存在しない)
                return false;
            }
            // Both CIDs must be non-empty and equal before any config comparison. An empty CID or
            // a mismatch stops with false before any file is read.
            if (_configPC.CID != _configSD.CID)  //PCにコピーされたフォルダ名とSD内のCIDが違っている為コピーを実施しない。
            {
                //エラーダイアログ（本体CIDが本体側に存在しない)
                return false;
            }

			// When the PC has no config file, the comparison below runs against whatever _configPC
			// already holds in memory.
			if ( _configPC.IsHaveConfigFile() )
			{
				if(_configPC.ReadConfigfile() == false)
				{
	                //エラーダイアログ (本体内ファイル読み込みエラー)
					return false;
				}
			}
            //本体からきたconfigファいるの4userと比較
            if (_configPC.CompareUserInConfigfile(_configSD) == false)
            {
                //エラーダイアログ（本体CIDが本体側に存在しない)
                return false;
            }
            // A settings mismatch is not treated as failure. The card's three option values are
            // copied onto the PC config and saved, and the method still returns true. The result
            // of Update is not checked.
            if (_configPC.CompareSettingInConfigfile(_configSD) == false)
            {
                _configPC.SdRawDataDelete = _configSD.SdRawDataDelete;
                _configPC.SdResultDataStore = _configSD.SdResultDataStore;
                _configPC.AutoAnalysis = _configSD.AutoAnalysis;
                _configPC.Update();
                return true;    //不整合データだった
            }
            return true;
        }

        ///=========================================================================
		/// <summary>
		/// ユーザIDリストを取得する
		/// </summary>
		/// <remarks></remarks>
		/// <returns></returns>
		public static ArrayList GetUserIdListInPC(string sex, DateTime birth)
		{
			// Returns null when the PC folder for the card CID is missing, so callers must check
			// for null as well as for an empty list.
			if(!IsHaveCIDInPC())
			{
				return null;
			}

			return _configPC.GetUserIdList(sex, birth);
		}

		///=========================================================================
		/// <summary>
		/// id毎のパスワードリストを取得する
		/// </summary>
		/// <remarks></remarks>
		/// <returns></returns>
		public static UserData ComparePasswordInPC(string user, string password)
		{
			// Uses only the currently selected _configPC. CompareAllPasswordInPC instead checks
			// one slot of a config in the multi-device list.
			return _configPC.ComparePassword(user, password);
		}

		///=========================================================================
		/// <summary>
		/// 全内容を比較したIDを取得
		/// </summary>
		/// <remarks></remarks>
		/// <returns></returns>
		public static UserData CompareAllPasswordInPC(string user, string password, int listindex, int id)
		{
			// listindex and id come from a ComboBoxUserItem built by GetAllUserIdListInPC. They
			// must be within _configListPC and the config's data array, or the indexers throw.
			UserConfig cfg = _configListPC[listindex];
			UserData ret = cfg.data[id];

			if ((ret.name == user) 
			&&  (ret.pass == password))
			{
				// On a name and password match, the matched device config becomes the active PC
				// config. Every later _configPC call then works against that device.
				_configPC = cfg; 
				return ret;
			}
			return null;
		}

        ///=========================================================================
        /// <summary>
        /// ユーザIDからユーザデータを取得する
        /// </summary>
        /// <returns>UserData</returns>
		public static UserData GetCurrentUserdata(int index)
		{
			return _configPC.GetCurrentUserdata(index);
		}
        ///=========================================================================
        /// <summary>
        /// 4USER設定のTrue or False
        /// </summary>
        /// <returns>True or False</returns>
        public static bool IsFourUserInConfigPC()
        {
            // The accessors from here on read flags from the active PC config, so their values
            // change after CompareAllPasswordInPC switches it.
            return _configPC.SdCardFourUsers;
        }

        ///=========================================================================
        /// <summary>
        /// 計測結果データデータ保存オプションのTrue or False
        /// </summary>
        /// <returns>True or False</returns>
        public static bool IsSdResultDataStorePC()
        {
            return _configPC.SdResultDataStore;
        }

        ///=========================================================================
        /// <summary>
        /// 自動計測オプションのTrue or False
        /// </summary>
        /// <returns>True or False</returns>
        public static bool IsAutoAnalysisPC()
        {
            return _configPC.AutoAnalysis;
        }

        ///=========================================================================
        /// <summary>
        /// 生データ保存オプションのTrue or False
        /// </summary>
        /// <returns>True or False</returns>
        public static bool IsSdRawDataDeletePC()
        {
            return _configPC.SdRawDataDelete;
        }

        ///==========================================================================
        /// <summary>
        /// BCM060で設定可能な設定オプションがPCで表示可能かどうか
        /// </summary>
        /// <returns>TrueでPCに表示可能</returns>
        public static bool IsSdRawDataDeleteOptVisible()
        {
            return _configPC.SdRawDataDeleteOptVisible;
        }

        ///==========================================================================
        /// <summary>
        /// BCM060で設定可能な生データ設定オプションがPCで表示可能かどうか
        /// </summary>
        /// <returns>TrueでPCに表示可能</returns>
        public static bool IsSdResultDataStoreOptVisible()
        {
            return _configPC.SdResultDataStoreOptVisible;
        }

        ///=========================================================================
		/// <summary>
		/// ユーザ情報がPCに存在するか
		/// </summary>
		/// <returns>ユーザが有ったらtrue なかったらfalse</returns>
		public static bool IsHaveUserInfoInPC(){
			
			// Either file is enough to count as existing user information.
			if(_configPC.IsHaveConfigFile() || _configPC.IsHaveSpdFile())
			{
				return true;
			}
			return false;
		}		
		
		///=========================================================================
		/// <summary>
		/// ユーザ情報をPCから削除する
		/// </summary>
		/// <returns>ユーザが有ったらtrue なかったらfalse</returns>
		public static bool DeleteUserInfoInPC(){
			
			// 削除する
			bool ret = _configPC.DeleteConfigAndSpdFile();
						
			// 画面を初期化する
			_configPC.Clear();
			// Both in-memory configs are cleared even when the delete failed, so the returned flag
			// is the only record of failure.
			_configSD.Clear();
			
			return ret;
		}
		
		///=========================================================================
		/// <summary>
		/// Config ファイルの更新
		/// </summary>
		/// <returns>更新成功時はtrue,失敗時はfalseを返す</returns>
		public static bool UpdateConfigfile(UserConfig value, int index)
		{
			// Both files are read into snapshots before anything is written. A snapshot whose read
			// failed is never restored, so that side keeps whatever the failed write left.
			UserConfig	temp_cfgsd = new UserConfig(true);
			bool	readret_sd = _configSD.ReadConfigfile(ref temp_cfgsd);
			bool	readret_pc = false;

			UserConfig	temp_cfgpc = new UserConfig(false);
			readret_pc = _configPC.ReadConfigfile(ref temp_cfgpc);

			// The card is written first. If the PC write below then fails, the card is put back to
			// its snapshot as well, so the two sides do not drift apart.
			if(_configSD.Update(value, index) == false)
			{
				if(readret_sd)
				{
					_configSD.Update(temp_cfgsd);
				}
				if(readret_pc)
				{
					_configPC.Update(temp_cfgpc);
				}
				return false;
			}
	
			if(_configPC.Update(value, index) == false)
			{
				if(readret_sd)
				{
					_configSD.Update(temp_cfgsd);
				}
				if(readret_pc)
				{
					_configPC.Update(temp_cfgpc);
				}
				return false;
			}
			return true;
		}
        ///=========================================================================
		/// <summary>
		/// Config ファイルの更新
		/// </summary>
		/// <returns>更新成功時はtrue,失敗時はfalseを返す</returns>
		public static bool UpdateConfigfile()
		{
			
            // Same snapshot and restore scheme as the overload above, except the current PC config
            // is the source written to both sides.
            UserConfig	temp_cfgsd = new UserConfig(true);
			bool	readret_sd = _configSD.ReadConfigfile(ref temp_cfgsd);
			bool	readret_pc = false;
	
			UserConfig	temp_cfgpc = new UserConfig(false);
			readret_pc = _configPC.ReadConfigfile(ref temp_cfgpc);

			if(_configSD.Update(_configPC) == false)
			{
				if(readret_sd)
				{
					_configSD.Update(temp_cfgsd);
				}
				if(readret_pc)
				{
					_configPC.Update(temp_cfgpc);
				}
				return false;
			}
	
			// The source here is _configPC itself, so this step saves the in-memory PC config back
			// to its own file.
			if(_configPC.Update(_configPC) == false)
			{
				if(readret_sd)
				{
					_configSD.Update(temp_cfgsd);
				}
				if(readret_pc)
				{
					_configPC.Update(temp_cfgpc);
				}
				return false;
			}
			return true;
		}

		///=========================================================================
			/// <summary>
		/// ユーザIndexからユーザ名を取得
		/// </summary>
		/// <returns>void</returns>
		public static string GetUserNameByIndexInPC(int index)
		{
			return _configPC.GetUserNameByIndex(index);
		}
		
		///=========================================================================
		/// <summary>
		/// SPDデータの差分を取得
		/// </summary>
		/// <returns>変更ありはtrue、なしはfalse</returns>
		public static bool IsNeedSpdDataSynchronous(int index)
		{
			// Both sides load their SPD file lists for this user index before comparing. Each side
			// is then compared against the other's table, with a different flag per direction.
			_configPC.GetSpdFile(index);
			_configSD.GetSpdFile(index);
			int isAddedPC = _configPC.CompareSpdFile(_configSD.htSpdFile, false);
			int isAddedSD = _configSD.CompareSpdFile(_configPC.htSpdFile, true);
			
			//追加があるか判定
			if(isAddedPC > 0 || isAddedSD > 0)
			{
				return true;
			}
			return false;
			
		}
	

		///=========================================================================
		/// <summary>
		/// SPDデータの同期フラグの同期
		/// </summary>
		/// <returns>同期成功はtrue、失敗はfalse</returns>
		public static bool SpdDataSynchronous(int index)
		{
			// Both sides are always attempted before either result is checked, so a PC failure
			// does not skip the card. True only when both succeed.
			bool retpc = _configPC.SpdDataSynchronous(index);
			bool retsd = _configSD.SpdDataSynchronous(index);
			
			if(retpc == true)
			{
				if(retsd == true)
				{
					return true;
				}
			}
			return false;
		}

		///=========================================================================
		/// <summary>
		/// 未解析データの有無確認
		/// </summary>
		/// <returns>True:SDカードに未解析データあり</returns>
		public static bool IsHaveNoAnalysisFileInSD(int index){
			// A positive count is reported as true. A count of zero, or a negative one, is
			// reported as false.
			return _configSD.IsHaveNoAnalysisFile(index) > 0;
		}
		
		///=========================================================================
		/// <summary>
		/// SPDファイルパスを返す
		/// </summary>
		public static string GetSleepFilePathInPC(int index)
		{
			return _configPC.GetSleepFilePath(index);
		}
		/// <summary>
		/// Same lookup as above, against the card-side config.
		/// </summary>
		public static string GetSleepFilePathInSD(int index)
		{
			return _configSD.GetSleepFilePath(index);
		}

		///=========================================================================
		/// <summary>
		/// SDカードに、計測結果ファイル(ERR)を退避させる
		/// </summary>
		/// <returns>移動できたか(true / false)</returns>
		public static bool MoveErrDatFileToSDCard(int index){
			return _configSD.MoveErrDatFile(index);
		}
		/// <summary>
		/// Forwards the user index and the current file path to the card-side config.
		/// </summary>
		public static bool MoveAnalyzedDatFileToSD(int index, string currentPath){
			return _configSD.MoveAnalyzedDatFile(index,currentPath);
		}

		///=========================================================================
		/// <summary>
		/// SDカードに、計測結果データファイル(SPD)を退避させる
		/// </summary>
		/// <returns>移動できたか(true / false)</returns>
		public static bool CopySpdFileToSDCard(int index,string sourceFile){
			return _configSD.CopySpdFile(index,sourceFile);
		}

		///=========================================================================
		/// <summary>
		/// Config情報の初期化
		/// </summary>
		public static void Clear(){
			// Fresh instances replace the card, PC and admin configs, and the device list is
			// emptied. The drive list in _usbList is left untouched.
			_configPC = new UserConfig(false);
			_configSD = new UserConfig(true);
			_configAdmin = new AdminConfig();
			_configListPC.Clear();
		}
		
		/// <summary>
		/// Config情報の同期
		/// </summary>
		public static void SynchronousConfigFile()
		{
            // The PC config is pushed to the card only when one of the three flags differs. Other
            // differences do not trigger a write.
            if (_configSD.SdRawDataDeleteOptVisible != _configPC.SdRawDataDeleteOptVisible || _configSD.SdResultDataStoreOptVisible != _configPC.SdResultDataStoreOptVisible || _configSD.AlertEnable != _configPC.AlertEnable)
			{
				_configSD.Update(_configPC);
			}
		}

		///==========================================================================
		/// <summary>
		/// ユーザ名の重複確認
		/// </summary>
		/// <returns>1件でもあったらtrue。</returns>
		public static bool IsExistSameNameInPC(string username)
		{
			return _configPC.IsExistSameName(username);
		}
		
		///==========================================================================
		/// <summary>
		/// SDカード存在確認
		/// </summary>
		/// <returns>SDカードあったらtrue。</returns>
		public static bool IsExistSD()
		{
			return _configSD.Exist();
		}
		
		///==========================================================================
		/// <summary>
		/// SDカードにユーザ情報が存在するか
		/// </summary>
		/// <returns>ユーザ情報が見つかったらtrue。</returns>
		public static bool IsExistUserInfoInSD()
		{
            return _configSD.IsExistUserInfo();
		}
		
		///=========================================================================
		/// <summary>
		/// Confingファイルを更新する
		/// </summary>
		/// <returns>更新成功時はtrue,失敗時はfalseを返す</returns>
		public static bool UpdateConfigfileFromSDInPC()
		{
            // The short-circuit means the PC is never written when the card read fails.
            if ((_configSD.ReadConfigfile() == false) || (_configPC.Update(_configSD) == false))
            {
                return false;
            }
            return true;
		}
		

		///=========================================================================
		/// <summary>
		/// パソコン内の全ユーザ情報を取得する
		/// </summary>
		/// <returns>取得できた場合はtrue/見つからなかったらfalce</returns>
		public static bool GetAllUserListInPC(){
			// The list is rebuilt from disk on every call, so ListIndex values from an earlier
			// call may no longer match.
			_configListPC.Clear();
			
			string dispDir = Common.GetBaseFolder() + "\\" + PATH_INFO;
			
			// Returns true even when the folder is missing or no config could be read, so an empty
			// list is the only sign that nothing was found.
			if(Directory.Exists(dispDir))
			{
				foreach (string file in Directory.GetDirectories(dispDir))
				{
					
					DirectoryInfo dInfo = new DirectoryInfo(file);
					string cid =  dInfo.Name;
					
					// Only subfolders whose names pass Common.IsCID are considered. Among those,
					// only configs that read successfully are added, so unreadable folders are
					// skipped silently.
					if(Common.IsCID(cid))
					{
						UserConfig cfg = new UserConfig(false);
						
						cfg.SetCID(cid, dispDir);
						if(cfg.ReadConfigfile())
						{
							_configListPC.Add(cfg);
						}
					}
				}
			}
			return true;
		}


		///=========================================================================
		/// <summary>
		/// ユーザIDリストを取得する
		/// </summary>
		/// <remarks></remarks>
		/// <returns></returns>
		public static List<ComboBoxUserItem> GetAllUserIdListInPC(string sex, DateTime birth)
		{
			// Refreshes _configListPC so the indexes below match the list CompareAllPasswordInPC
			// will use.
			GetAllUserListInPC();
			int listindex = 0;
			ComboBoxUserItem dataitem = null;
			List<ComboBoxUserItem> ret = new List<ComboBoxUserItem>();
			foreach (UserConfig cfg in _configListPC)
			{
				// Every slot up to UserConfig.MAX in each config is checked. For example, a match
				// in slot 3 of the second config gives IdIndex 3 and ListIndex 1.
				for(int i = 0; i < UserConfig.MAX; i++)
				{
					//生年月日と性別が一致するユーザを選択肢に追加
					if (cfg.data[i].birth.CompareTo(birth) == 0 && cfg.data[i].sex.CompareTo(sex) == 0)
					{
						//ユーザー名一覧を登録
						dataitem = new ComboBoxUserItem();
						dataitem.Text = cfg.data[i].name;
						dataitem.IdIndex = i;
						dataitem.ListIndex = listindex;
						ret.Add(dataitem);
					}
				}
				// Advanced once per config, matched or not, so ListIndex stays equal to the
				// config's position in _configListPC.
				listindex++;
			}
			return ret;
		}
			
		///=========================================================================
		/// <summary>
		/// コードを取得する
		/// </summary>
		/// <remarks></remarks>
		/// <returns></returns>
		public static List<ComboBoxUserItem> GetAdminIdListInAdmin(string sex, DateTime birth){
			return _configAdmin.GetAdminIdList(sex, birth);
		}
		
		///=========================================================================
		/// <summary>
		/// IDからAdminデータを取得する
		/// </summary>
		/// <remarks></remarks>
		/// <returns></returns>
		public static AdminData ComparePasswordInAdmin(string name, string password){
			return _configAdmin.ComparePassword(name, password);
		}
		
		///=========================================================================
		/// <summary>
		/// Adminデータがあるか比較して取得する
		/// </summary>
		/// <remarks></remarks>
		/// <returns></returns>
		public static AdminData CompareAdminInfoInAdmin(string name, string pass, string sex, DateTime birth){
			// Delegates the full check by name, password, sex and birth date to the admin config.
			return _configAdmin.CompareAdminInfo(name, pass, sex, birth);
		}
		
		///=========================================================================
		/// <summary>
		/// Adminデータを更新する
		/// </summary>
		/// <remarks></remarks>
		/// <returns></returns>
		public static bool UpdateAdminConfigInAdmin(AdminData admininfo){
			return _configAdmin.UpdateAdminConfig(admininfo);
		}
		
		///=========================================================================
		/// <summary>
		/// ユーザとAdminユーザの両方のリストを取得する
		/// </summary>
		/// <remarks></remarks>
		/// <returns></returns>
		public static List<ComboBoxUserItem> GetAllIdList(string sex, DateTime birth)
		{
			List<ComboBoxUserItem> dispList = new List<ComboBoxUserItem>();
			
			
			// コンフィグファイルから取得
			List<ComboBoxUserItem> pclist = GetAllUserIdListInPC(sex, birth);
			foreach (ComboBoxUserItem dataitem in pclist){
				dispList.Add(dataitem);
			}
			
			// adminファイルから取得
			if(Common.IsHaveAdminLoginFunc()){
				List<ComboBoxUserItem> adlist = GetAdminIdListInAdmin(sex, birth);
				foreach (ComboBoxUserItem dataitem in adlist){
					dispList.Add(dataitem);
				}
			}
			return dispList;
		}
	}
}
