// Stand-in for the analysis web service: implements the program's own IService1. Every operation
// that the program calls answers from the Data folder (CSV files) or from what was saved in memory
// since the start; the others answer with a fault. Sign-in is a plain stand-in and the licence
// operations always refuse.

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Text;
using PairTradeAnalyser.PTAService;

namespace PTAServiceStandIn
{
    /// <summary>
    /// One instance serves every call; the state that calls change is guarded by m_objLock.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple, IncludeExceptionDetailInFaults = true)]
    public class Service1 : IService1
    {
        #region Variables
        /// <summary>Five-minute bars from 09:15 to 15:30.</summary>
        private const int m_nIntradayBars = 76;

        private static readonly CultureInfo m_objInvariant = CultureInfo.InvariantCulture;

        private readonly string m_strDataFolder;
        private readonly string m_strSessionKey;

        // Read once from the Data folder and never changed.
        private readonly List<UserRecord> m_lstUsers = new List<UserRecord>();
        private readonly List<CFutures> m_lstFutures;
        private readonly Dictionary<string, List<PriceBar>> m_dictPrices = new Dictionary<string, List<PriceBar>>(StringComparer.OrdinalIgnoreCase);
        private readonly Settings m_objDefaultSettings = new Settings();
        private readonly List<Announcements> m_lstAnnouncements;
        private readonly List<ResultCalendar> m_lstResultCalendar;
        private readonly List<StrongSymbols> m_lstStrongSymbols;
        private readonly List<TrendingPairs> m_lstTrendingPairs;
        private readonly List<CoIntegration> m_lstCoIntegration;

        // Saved by calls, kept in memory.
        private readonly object m_objLock = new object();
        private readonly Dictionary<int, Settings> m_dictSettings = new Dictionary<int, Settings>();
        private readonly Dictionary<string, CFavourites> m_dictFavourites = new Dictionary<string, CFavourites>(StringComparer.OrdinalIgnoreCase);
        private readonly HashSet<string> m_setDownloaded = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private readonly HashSet<string> m_setTrialExpired = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<int, string> m_dictLoginMac = new Dictionary<int, string>();
        private readonly List<VirtualData> m_lstVirtualTrades = new List<VirtualData>();
        #endregion

        #region Constructor
        /// <summary>
        /// Reads the data files of strDataFolder; strSessionKey is the program's SessionKey setting.
        /// </summary>
        public Service1(string strDataFolder, string strSessionKey)
        {
            m_strDataFolder = strDataFolder;
            m_strSessionKey = strSessionKey;

            foreach (string[] arrRow in ReadCsv("users.csv").Skip(1))
            {
                m_lstUsers.Add(new UserRecord { UserName = arrRow[0], Password = arrRow[1], UserId = int.Parse(arrRow[2], m_objInvariant), DisplayName = arrRow[3] });
            }
            foreach (string[] arrRow in ReadCsv("settings.csv").Skip(1))
            {
                SetProperty(m_objDefaultSettings, arrRow[0], arrRow[1]);
            }
            foreach (string[] arrRow in ReadCsv("prices.csv").Skip(1))
            {
                List<PriceBar> lstBars;
                if (!m_dictPrices.TryGetValue(arrRow[0], out lstBars))
                {
                    m_dictPrices[arrRow[0]] = lstBars = new List<PriceBar>();
                }
                lstBars.Add(new PriceBar
                {
                    Date = DateTime.ParseExact(arrRow[1], "yyyy-MM-dd", m_objInvariant),
                    Open = double.Parse(arrRow[2], m_objInvariant),
                    High = double.Parse(arrRow[3], m_objInvariant),
                    Low = double.Parse(arrRow[4], m_objInvariant),
                    Close = double.Parse(arrRow[5], m_objInvariant),
                    Volume = long.Parse(arrRow[6], m_objInvariant)
                });
            }
            foreach (List<PriceBar> lstBars in m_dictPrices.Values)
            {
                lstBars.Sort((a, b) => a.Date.CompareTo(b.Date));
            }

            m_lstFutures = Load<CFutures>("symbols.csv");
            for (int i = 0; i < m_lstFutures.Count; i++)
            {
                m_lstFutures[i].SNo = i + 1;
            }
            m_lstAnnouncements = Load<Announcements>("announcements.csv");
            m_lstResultCalendar = Load<ResultCalendar>("resultcalendar.csv");
            m_lstStrongSymbols = Load<StrongSymbols>("strongsymbols.csv");
            m_lstTrendingPairs = Load<TrendingPairs>("trendingpairs.csv");
            m_lstCoIntegration = Load<CoIntegration>("cointegration.csv");
            foreach (CFavourites objFavourites in Load<CFavourites>("favourites.csv"))
            {
                m_dictFavourites[objFavourites.User] = objFavourites;
            }
        }
        #endregion

        #region Sign-in and licence
        /// <summary>The user's id, or 0 for an unknown user or a wrong password.</summary>
        public int AuthenticUser(string strUserName, string strPassword)
        {
            UserRecord objUser = FindUser(strUserName, strPassword);
            return objUser == null ? 0 : objUser.UserId;
        }

        /// <summary>
        /// A session whose SessionId is Base64(IV + AES-CBC ciphertext of a new GUID), keyed with
        /// SHA-256 of the SessionKey, as Utility.Decrypt reads it. A refusal has UserId 0 and an
        /// empty SessionId. The login is recorded with its MAC.
        /// </summary>
        public Session AuthenticateUserr(string strUserName, string strPassword, string strMacAddress)
        {
            UserRecord objUser = FindUser(strUserName, strPassword);
            if (objUser == null)
            {
                return new Session { UserId = 0, DisplayName = "", SessionId = "" };
            }
            lock (m_objLock)
            {
                m_dictLoginMac[objUser.UserId] = strMacAddress ?? "";
            }
            return new Session { UserId = objUser.UserId, DisplayName = objUser.DisplayName, SessionId = EncryptSessionId(Guid.NewGuid().ToString()) };
        }

        /// <summary>True when a login of the user is recorded (nothing records a logout).</summary>
        public bool GetLoginInfoByUserId(int nUserId)
        {
            lock (m_objLock)
            {
                return m_dictLoginMac.ContainsKey(nUserId);
            }
        }

        /// <summary>Ties the user's login to this MAC alone (the other locations log out).</summary>
        public bool UpdateLoginByMac(int UserId, string strMacName)
        {
            if (!m_lstUsers.Any(u => u.UserId == UserId))
                return false;
            lock (m_objLock)
            {
                m_dictLoginMac[UserId] = strMacName ?? "";
            }
            return true;
        }

        /// <summary>Always 0: the trial has expired.</summary>
        public int DemoPeriod(string strUserName, string strSessionId)
        {
            return 0;
        }

        /// <summary>Always 0: no subscription.</summary>
        public int SubscriptionPeriod(string strUserName, string strSessionId)
        {
            return 0;
        }

        /// <summary>Records that the user's trial expiry was reported.</summary>
        public void SetTrialExpStatus(string strUserName)
        {
            lock (m_objLock)
            {
                m_setTrialExpired.Add(strUserName ?? "");
            }
        }
        #endregion

        #region Settings
        /// <summary>The default record for user id 0; otherwise the user's saved record or null.</summary>
        public Settings GetSettings(int nUserId, string strSessionId)
        {
            if (nUserId == 0)
                return m_objDefaultSettings;
            lock (m_objLock)
            {
                Settings objSettings;
                return m_dictSettings.TryGetValue(nUserId, out objSettings) ? objSettings : null;
            }
        }

        /// <summary>Keeps the record under its UserId; the defaults (user id 0) stay as read.</summary>
        public bool SaveSettings(Settings objSettings, string strSession, bool bIsNew)
        {
            if (objSettings == null || objSettings.UserId <= 0)
                return false;
            lock (m_objLock)
            {
                m_dictSettings[objSettings.UserId] = objSettings;
            }
            return true;
        }
        #endregion

        #region Prices
        /// <summary>Daily bars of the symbol from dtStart to dtEnd (dates inclusive), ascending.</summary>
        public ObservableCollection<Symbol> GetSymbolData(string strSymbol, DateTime dtStart, DateTime dtEnd, string strSession)
        {
            int nSymbolId = SymbolId(strSymbol);
            return new ObservableCollection<Symbol>(Bars(strSymbol)
                .Where(b => b.Date >= dtStart.Date && b.Date <= dtEnd.Date)
                .Select(b => new Symbol
                {
                    SymbolId = nSymbolId,
                    SymbolName = strSymbol.Trim(),
                    SymbolDate = b.Date,
                    Open = b.Open,
                    High = b.High,
                    Low = b.Low,
                    Close = b.Close,
                    AdjClose = b.Close,
                    Volume = b.Volume
                }));
        }

        /// <summary>The spot prices are the same series as the futures prices.</summary>
        public ObservableCollection<Symbol> GetSymbolSpotData(string strSymbol, DateTime dtStart, DateTime dtEnd, string strSession)
        {
            return GetSymbolData(strSymbol, dtStart, dtEnd, strSession);
        }

        /// <summary>
        /// Five-minute bars (09:15 to 15:30) of every trading day from dtStart to dtEnd, or of the
        /// latest trading day up to dtEnd when the range holds none. SymbolDate holds the date only,
        /// THour and TMinute the time of the bar.
        /// </summary>
        public ObservableCollection<Symbol> GetSymbolTodayData(string strSymbol, DateTime dtStart, DateTime dtEnd, string strSession)
        {
            List<PriceBar> lstBars = Bars(strSymbol);
            List<PriceBar> lstDays = lstBars.Where(b => b.Date >= dtStart.Date && b.Date <= dtEnd.Date).ToList();
            if (lstDays.Count == 0)
            {
                PriceBar objLatest = lstBars.LastOrDefault(b => b.Date <= dtEnd.Date);
                if (objLatest != null)
                    lstDays.Add(objLatest);
            }
            int nSymbolId = SymbolId(strSymbol);
            return new ObservableCollection<Symbol>(lstDays.SelectMany(d => IntradayBars(strSymbol.Trim(), nSymbolId, d)));
        }

        /// <summary>Two strings: the latest date ("dd-MMM-yyyy") and that day's close.</summary>
        public ObservableCollection<string> GetLatestLTPForSymbol(string strSymbolOne, string strSession)
        {
            PriceBar objLatest = Bars(strSymbolOne).LastOrDefault();
            if (objLatest == null)
                return new ObservableCollection<string>();
            return new ObservableCollection<string> { objLatest.Date.ToString("dd-MMM-yyyy", m_objInvariant), objLatest.Close.ToString("0.00", m_objInvariant) };
        }
        #endregion

        #region Lists
        public ObservableCollection<CSectors> GetAllSectors(string strSession)
        {
            return new ObservableCollection<CSectors>(m_lstFutures
                .GroupBy(f => f.SectorId)
                .OrderBy(g => g.Key)
                .Select(g => new CSectors { SectorId = g.Key, SectorName = g.First().SectorName }));
        }

        public ObservableCollection<CFutures> GetFuturesList(string strSession)
        {
            return new ObservableCollection<CFutures>(m_lstFutures);
        }

        public ObservableCollection<CFutures> GetSymbolList(string strSession)
        {
            return new ObservableCollection<CFutures>(m_lstFutures);
        }

        public ObservableCollection<Announcements> GetAnnouncements(string strSession)
        {
            return new ObservableCollection<Announcements>(m_lstAnnouncements);
        }

        public ObservableCollection<ResultCalendar> GetResultCalendar(string strSession)
        {
            return new ObservableCollection<ResultCalendar>(m_lstResultCalendar);
        }

        public ObservableCollection<StrongSymbols> GetStrongSymbols()
        {
            return new ObservableCollection<StrongSymbols>(m_lstStrongSymbols);
        }

        public ObservableCollection<TrendingPairs> GetTrendingPairs()
        {
            return new ObservableCollection<TrendingPairs>(m_lstTrendingPairs);
        }

        public ObservableCollection<CoIntegration> GetCoIntegrationData()
        {
            return new ObservableCollection<CoIntegration>(m_lstCoIntegration);
        }
        #endregion

        #region Favourites and download flag
        /// <summary>The user's saved favourites (comma-separated FutureIds), or null; "User" holds the defaults.</summary>
        public CFavourites GetFavourites(string strUser, string strSession)
        {
            lock (m_objLock)
            {
                CFavourites objFavourites;
                return m_dictFavourites.TryGetValue(strUser ?? "", out objFavourites) ? objFavourites : null;
            }
        }

        /// <summary>True when favourites are saved for the user.</summary>
        public bool IsUserExisted(string strUser, string strSession)
        {
            lock (m_objLock)
            {
                return m_dictFavourites.ContainsKey(strUser ?? "");
            }
        }

        public bool SaveFavourites(CFavourites objCFavourites, string strSession, bool bIsNew)
        {
            if (objCFavourites == null || string.IsNullOrWhiteSpace(objCFavourites.User))
                return false;
            lock (m_objLock)
            {
                m_dictFavourites[objCFavourites.User] = objCFavourites;
            }
            return true;
        }

        public bool IsFileDownloaded(string strUsername)
        {
            lock (m_objLock)
            {
                return m_setDownloaded.Contains(strUsername ?? "");
            }
        }

        public void UpdateDownloadStatus(string strUsername)
        {
            lock (m_objLock)
            {
                m_setDownloaded.Add(strUsername ?? "");
            }
        }
        #endregion

        #region Virtual trades
        public bool AddToVirtualTrade(VirtualData objVirtualData, bool bIsNew, string strSession)
        {
            if (objVirtualData == null)
                return false;
            lock (m_objLock)
            {
                m_lstVirtualTrades.Add(objVirtualData);
            }
            return true;
        }

        public ObservableCollection<VirtualData> GetVirtualTradeDataByUserId(int nUserId, string strSession)
        {
            string strUserId = nUserId.ToString(m_objInvariant);
            lock (m_objLock)
            {
                return new ObservableCollection<VirtualData>(m_lstVirtualTrades.Where(v => v.UserId == strUserId));
            }
        }

        /// <summary>
        /// For each trading day from dtVT's date to the latest one, two rows: symbol one, then
        /// symbol two, each with that day's close in TradePriceOne.
        /// </summary>
        public ObservableCollection<VirtualData> GetVTDataForLog(string strSymbolOne, string strSymbolTwo, DateTime dtVT, string strSessionId)
        {
            ObservableCollection<VirtualData> colLog = new ObservableCollection<VirtualData>();
            List<PriceBar> lstTwo = Bars(strSymbolTwo);
            foreach (PriceBar objOne in Bars(strSymbolOne).Where(b => b.Date >= dtVT.Date))
            {
                PriceBar objTwo = lstTwo.FirstOrDefault(b => b.Date == objOne.Date);
                if (objTwo == null)
                    continue;
                colLog.Add(new VirtualData { PairItem = strSymbolOne.Trim(), TradeDate = objOne.Date, TradePriceOne = objOne.Close, LTPOne = objOne.Close });
                colLog.Add(new VirtualData { PairItem = strSymbolTwo.Trim(), TradeDate = objTwo.Date, TradePriceOne = objTwo.Close, LTPOne = objTwo.Close });
            }
            return colLog;
        }
        #endregion

        #region Not served (no program code calls these)
        public ObservableCollection<Symbol> GetSymData(string strSymbol, DateTime dtStart, DateTime dtEnd) { throw NotServed(); }
        public ObservableCollection<Symbol> GetSymSpotData(string strSymbol, DateTime dtStart, DateTime dtEnd) { throw NotServed(); }
        public ObservableCollection<CFutures> GetFutures(int nSectorId, string strFutureTxt, string strSession) { throw NotServed(); }
        public bool UpdateFutures(int nFutureId, int nLotSize, string strSession) { throw NotServed(); }
        public ObservableCollection<CFavourites> GetSymbolListWithFavourites(string strUserId, string strSession) { throw NotServed(); }
        public ObservableCollection<CFavourites> GetSymbolListWithFavouritesId(int nFavouritesId, string strFutureTxt, string strSession) { throw NotServed(); }
        public ObservableCollection<CFutures> GetSymbolListFromFutures(string strUser, string strSession) { throw NotServed(); }
        public string GetSymbolsInsertStatement(Symbol objSymbol) { throw NotServed(); }
        public bool SaveSymobls(Symbol objSymbol, bool bIsNew) { throw NotServed(); }
        public bool SaveFutures(CFutures objFutures, bool bIsNew) { throw NotServed(); }
        public bool SaveUserMachineInfo(UserMachineInfor objUserMachineInfo, string strSession, bool IsNew) { throw NotServed(); }
        public ObservableCollection<UserMachineInfor> GetUserMachineInfo(string strUser, string strSession) { throw NotServed(); }
        public string GetFuturesUpdateStatement(CFutures objFutures) { throw NotServed(); }
        public ObservableCollection<CFutures> GetFavouritesList(string strUser, string strSession) { throw NotServed(); }
        public ObservableCollection<CFavourites> GetFavouritesDistinct() { throw NotServed(); }
        public ObservableCollection<CFavourites> GetFavouritesBySectorId(int nSectorId) { throw NotServed(); }
        public ObservableCollection<CFavourites> GetDistinctFavourites(string strUser, string strUserName) { throw NotServed(); }
        public ObservableCollection<VirtualData> GetVirtualTradeData(string strSession) { throw NotServed(); }
        public ObservableCollection<VirtualData> GetVirtualTradeExistDataByUserId(int nUserId, string strSession) { throw NotServed(); }
        public ObservableCollection<VirtualData> GetVirtualTradeExistData(string strSession) { throw NotServed(); }
        public DateTime GetLatestSymbolDate() { throw NotServed(); }
        public Login Getlogins(string strUserName) { throw NotServed(); }
        public Session AuthenticateUser(string strUserName, string strPassword, string strMacAddress) { throw NotServed(); }
        public ObservableCollection<Symbol> GetLatestLTPForSymbols(string strSymbolOne, string strSymbolTwo, string strSession) { throw NotServed(); }
        public string GetResultCalendarInsertStatement(ResultCalendar objResultCalendar) { throw NotServed(); }
        public bool SaveResultCalendar(ResultCalendar objResultCalendar, bool bIsNew) { throw NotServed(); }
        public ObservableCollection<CFutures> GetFavouritesList2(string strFavouriteIds, string strSession) { throw NotServed(); }
        public Login GetWplogins() { throw NotServed(); }
        public int CheckSubscription(string strUserName) { throw NotServed(); }
        public bool UpdateLoginInfo(int nUserId, string strSessionId) { throw NotServed(); }
        public ObservableCollection<PairsCorrelation> FindCorrelation() { throw NotServed(); }
        public EodSummary CalculateSignalData(string strPair) { throw NotServed(); }
        public int DemoDuration(string strUserName) { throw NotServed(); }
        public int SubscriptPeriod(string strUserName) { throw NotServed(); }
        public ObservableCollection<Alerts> GetAlertsList(string strUserId) { throw NotServed(); }
        public bool DeleteAlert(string strAlertId) { throw NotServed(); }
        public MainDataCube GetCalculatedData(string strPair, int nDays, double dCorrelation, string strSessionId) { throw NotServed(); }
        public ObservableCollection<MainDataCube> GetCalculatedDataList(int nDays, double dCorrelation, int nMean, string strSessionId) { throw NotServed(); }
        public ObservableCollection<MainDataCube> GetCalculatedDataListForUser(int nDays, double dCorrelation, int nMean, string strUser, string strSessionId) { throw NotServed(); }
        public bool ValidateUserSessionInfo(string strSessionId) { throw NotServed(); }
        public void UpdateSessionInfo(string strSessionId, string strMAC) { throw NotServed(); }
        public LoginInfo LoggedUserInfo(int nUserId) { throw NotServed(); }
        public string CheckForUpdate(string StrCurrentVersion) { throw NotServed(); }
        public bool UpdateLoginDetails(int nUserId, string strSessionId) { throw NotServed(); }
        public string ChangePassword(string strUserName, string Password) { throw NotServed(); }
        public int GetUserIdByUserName(string sUserName) { throw NotServed(); }
        #endregion

        #region Helpers
        private static FaultException NotServed([CallerMemberName] string strOperation = "")
        {
            return new FaultException(strOperation + " is not served by the PTAService stand-in.");
        }

        private UserRecord FindUser(string strUserName, string strPassword)
        {
            return m_lstUsers.FirstOrDefault(u => string.Equals(u.UserName, (strUserName ?? "").Trim(), StringComparison.OrdinalIgnoreCase) && u.Password == strPassword);
        }

        private string EncryptSessionId(string strPlain)
        {
            using (Aes objAes = Aes.Create())
            using (SHA256 objHash = SHA256.Create())
            {
                objAes.Mode = CipherMode.CBC;
                objAes.Padding = PaddingMode.PKCS7;
                objAes.Key = objHash.ComputeHash(Encoding.UTF8.GetBytes(m_strSessionKey));
                objAes.GenerateIV();
                using (ICryptoTransform objEncryptor = objAes.CreateEncryptor())
                {
                    byte[] arrPlain = Encoding.UTF8.GetBytes(strPlain);
                    byte[] arrCipher = objEncryptor.TransformFinalBlock(arrPlain, 0, arrPlain.Length);
                    return Convert.ToBase64String(objAes.IV.Concat(arrCipher).ToArray());
                }
            }
        }

        /// <summary>The symbol's daily bars, ascending; empty for an unknown symbol.</summary>
        private List<PriceBar> Bars(string strSymbol)
        {
            List<PriceBar> lstBars;
            return m_dictPrices.TryGetValue((strSymbol ?? "").Trim(), out lstBars) ? lstBars : new List<PriceBar>();
        }

        private int SymbolId(string strSymbol)
        {
            CFutures objFuture = m_lstFutures.FirstOrDefault(f => string.Equals(f.Symbol, (strSymbol ?? "").Trim(), StringComparison.OrdinalIgnoreCase));
            return objFuture == null ? 0 : objFuture.FutureId;
        }

        /// <summary>
        /// The day's five-minute bars: a walk from the open to the close, kept within the day's
        /// low and high and touching both. The walk mixes a part common to all symbols that day
        /// with a part of the symbol's own, both seeded by date and symbol, so it never changes.
        /// </summary>
        private static IEnumerable<Symbol> IntradayBars(string strSymbol, int nSymbolId, PriceBar objDay)
        {
            string strDate = objDay.Date.ToString("yyyyMMdd", m_objInvariant);
            Random objDayNoise = new Random(StableHash(strDate));
            Random objOwnNoise = new Random(StableHash(strSymbol.ToUpperInvariant() + strDate));
            double[] arrWalk = new double[m_nIntradayBars];
            double dWalk = 0;
            for (int k = 0; k < m_nIntradayBars; k++)
            {
                dWalk += 0.8 * Gauss(objDayNoise) + 0.6 * Gauss(objOwnNoise);
                arrWalk[k] = dWalk;
            }

            double dScale = (objDay.High - objDay.Low) * 0.04;
            List<Symbol> lstBars = new List<Symbol>();
            double dOpen = objDay.Open;
            for (int k = 0; k < m_nIntradayBars; k++)
            {
                double dFraction = k / (double)(m_nIntradayBars - 1);
                double dPrice = objDay.Open + (objDay.Close - objDay.Open) * dFraction + (arrWalk[k] - arrWalk[m_nIntradayBars - 1] * dFraction) * dScale;
                double dClose = Math.Round(Math.Min(objDay.High, Math.Max(objDay.Low, dPrice)), 2);
                int nMinutes = 9 * 60 + 15 + 5 * k;
                lstBars.Add(new Symbol
                {
                    SymbolId = nSymbolId,
                    SymbolName = strSymbol,
                    SymbolDate = objDay.Date,
                    THour = nMinutes / 60,
                    TMinute = nMinutes % 60,
                    Open = dOpen,
                    High = Math.Max(dOpen, dClose),
                    Low = Math.Min(dOpen, dClose),
                    Close = dClose,
                    AdjClose = dClose,
                    Volume = Math.Max(1L, (long)Math.Round(objDay.Volume / (double)m_nIntradayBars * (0.5 + objOwnNoise.NextDouble())))
                });
                dOpen = dClose;
            }
            lstBars.OrderByDescending(b => b.High).First().High = objDay.High;
            lstBars.OrderBy(b => b.Low).First().Low = objDay.Low;
            return lstBars;
        }

        private static double Gauss(Random objRandom)
        {
            return Math.Sqrt(-2.0 * Math.Log(1.0 - objRandom.NextDouble())) * Math.Cos(2.0 * Math.PI * objRandom.NextDouble());
        }

        /// <summary>FNV-1a, the same on every runtime (string.GetHashCode is not).</summary>
        private static int StableHash(string strText)
        {
            uint nHash = 2166136261;
            foreach (char c in strText)
            {
                nHash = (nHash ^ c) * 16777619;
            }
            return (int)(nHash & 0x7FFFFFFF);
        }

        /// <summary>Rows of a CSV file of the Data folder, header included; fields may be quoted.</summary>
        private List<string[]> ReadCsv(string strFileName)
        {
            List<string[]> lstRows = new List<string[]>();
            foreach (string strLine in File.ReadAllLines(Path.Combine(m_strDataFolder, strFileName)))
            {
                if (strLine.Trim().Length == 0)
                    continue;
                List<string> lstFields = new List<string>();
                StringBuilder objField = new StringBuilder();
                bool bQuoted = false;
                for (int i = 0; i < strLine.Length; i++)
                {
                    char c = strLine[i];
                    if (bQuoted && c == '"' && i + 1 < strLine.Length && strLine[i + 1] == '"')
                    {
                        objField.Append('"');
                        i++;
                    }
                    else if (c == '"')
                    {
                        bQuoted = !bQuoted;
                    }
                    else if (c == ',' && !bQuoted)
                    {
                        lstFields.Add(objField.ToString());
                        objField.Clear();
                    }
                    else
                    {
                        objField.Append(c);
                    }
                }
                lstFields.Add(objField.ToString());
                lstRows.Add(lstFields.ToArray());
            }
            return lstRows;
        }

        /// <summary>One T per data row; the header names the properties that the columns fill.</summary>
        private List<T> Load<T>(string strFileName) where T : new()
        {
            List<string[]> lstRows = ReadCsv(strFileName);
            string[] arrHeader = lstRows[0];
            List<T> lstItems = new List<T>();
            foreach (string[] arrRow in lstRows.Skip(1))
            {
                T objItem = new T();
                for (int i = 0; i < arrHeader.Length; i++)
                {
                    SetProperty(objItem, arrHeader[i], arrRow[i]);
                }
                lstItems.Add(objItem);
            }
            return lstItems;
        }

        private static void SetProperty(object objTarget, string strName, string strValue)
        {
            PropertyInfo objProperty = objTarget.GetType().GetProperty(strName);
            if (objProperty == null)
                throw new InvalidDataException("No member " + strName + " in " + objTarget.GetType().Name);
            Type objType = Nullable.GetUnderlyingType(objProperty.PropertyType) ?? objProperty.PropertyType;
            objProperty.SetValue(objTarget, Convert.ChangeType(strValue, objType, m_objInvariant));
        }
        #endregion

        #region Records
        private class UserRecord
        {
            public string UserName;
            public string Password;
            public int UserId;
            public string DisplayName;
        }

        private class PriceBar
        {
            public DateTime Date;
            public double Open;
            public double High;
            public double Low;
            public double Close;
            public long Volume;
        }
        #endregion
    }
}
