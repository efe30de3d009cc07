/*
 * Wraps the remote IService1 operations in a synchronous WCF client. Every method hands its
 * arguments unchanged to base.Channel, the proxy that ClientBase builds from the constructor's
 * endpoint or binding, and returns the reply as is. The client checks none of the session strings,
 * ids or flags it forwards. Each call blocks the calling thread until the reply arrives, and
 * service faults or transport failures surface as exceptions from the channel. After such a
 * failure the client can enter the Faulted state, in which later calls throw, so a new
 * Service1Client is needed rather than reusing this one.
 */
namespace PairTradeAnalyser.PTAService {
    
    
    /// <summary>
    /// The class implements IService1 itself, so it can stand wherever the contract interface is
    /// expected; DebuggerStepThrough makes the debugger step over its forwarding methods instead of
    /// into them.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class Service1Client : System.ServiceModel.ClientBase<PairTradeAnalyser.PTAService.IService1>, PairTradeAnalyser.PTAService.IService1 {
        
        /// <summary>
        /// Reads the single IService1 endpoint from the application configuration; ClientBase
        /// throws when the configuration has no such endpoint or more than one.
        /// </summary>
        public Service1Client() {
        }
        
        /// <summary>
        /// Picks the configured endpoint whose name matches endpointConfigurationName.
        /// </summary>
        public Service1Client(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <summary>
        /// Takes binding and behaviours from the named configuration entry but replaces its address
        /// with remoteAddress, which must be a valid absolute URI.
        /// </summary>
        public Service1Client(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public Service1Client(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// Reads no configuration at all: binding and address come entirely from the caller.
        /// </summary>
        public Service1Client(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <summary>
        /// dtStart and dtEnd pass through unchecked, so an end before the start is sent as is and
        /// the reply depends on the service alone.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.Symbol> GetSymbolData(string strSymbol, System.DateTime dtStart, System.DateTime dtEnd, string strSession) {
            return base.Channel.GetSymbolData(strSymbol, dtStart, dtEnd, strSession);
        }
        
        public System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.Symbol> GetSymbolSpotData(string strSymbol, System.DateTime dtStart, System.DateTime dtEnd, string strSession) {
            return base.Channel.GetSymbolSpotData(strSymbol, dtStart, dtEnd, strSession);
        }
        
        /// <summary>
        /// GetSymData and GetSymSpotData take the same symbol and range as GetSymbolData and
        /// GetSymbolSpotData but no session string.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.Symbol> GetSymData(string strSymbol, System.DateTime dtStart, System.DateTime dtEnd) {
            return base.Channel.GetSymData(strSymbol, dtStart, dtEnd);
        }
        
        public System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.Symbol> GetSymSpotData(string strSymbol, System.DateTime dtStart, System.DateTime dtEnd) {
            return base.Channel.GetSymSpotData(strSymbol, dtStart, dtEnd);
        }
        
        /// <summary>
        /// Still takes a start and end date, which are forwarded unchanged like the other range
        /// reads.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.Symbol> GetSymbolTodayData(string strSymbol, System.DateTime dtStart, System.DateTime dtEnd, string strSession) {
            return base.Channel.GetSymbolTodayData(strSymbol, dtStart, dtEnd, strSession);
        }
        
        /// <summary>
        /// Returns CFutures items, not Symbol items; nSectorId and strFutureTxt are forwarded as
        /// given.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.CFutures> GetFutures(int nSectorId, string strFutureTxt, string strSession) {
            return base.Channel.GetFutures(nSectorId, strFutureTxt, strSession);
        }
        
        public System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.CSectors> GetAllSectors(string strSession) {
            return base.Channel.GetAllSectors(strSession);
        }
        
        /// <summary>
        /// The bool comes straight from the service; the client attaches no meaning to false, so
        /// callers must test it themselves.
        /// </summary>
        public bool UpdateFutures(int nFutureId, int nLotSize, string strSession) {
            return base.Channel.UpdateFutures(nFutureId, nLotSize, strSession);
        }
        
        public System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.CFavourites> GetSymbolListWithFavourites(string strUserId, string strSession) {
            return base.Channel.GetSymbolListWithFavourites(strUserId, strSession);
        }
        
        /// <summary>
        /// Unlike GetSymbolListWithFavourites, which keys on a user string, this one keys on an int
        /// id plus a text filter.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.CFavourites> GetSymbolListWithFavouritesId(int nFavouritesId, string strFutureTxt, string strSession) {
            return base.Channel.GetSymbolListWithFavouritesId(nFavouritesId, strFutureTxt, strSession);
        }
        
        public System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.CFutures> GetSymbolListFromFutures(string strUser, string strSession) {
            return base.Channel.GetSymbolListFromFutures(strUser, strSession);
        }
        
        /// <summary>
        /// Returns a string produced remotely from the Symbol argument; no session string is sent
        /// with it.
        /// </summary>
        public string GetSymbolsInsertStatement(PairTradeAnalyser.PTAService.Symbol objSymbol) {
            return base.Channel.GetSymbolsInsertStatement(objSymbol);
        }
        
        /// <summary>
        /// bIsNew is the second argument and no session follows it, unlike SaveFavourites,
        /// SaveUserMachineInfo and SaveSettings, which put the session before the flag.
        /// </summary>
        public bool SaveSymobls(PairTradeAnalyser.PTAService.Symbol objSymbol, bool bIsNew) {
            return base.Channel.SaveSymobls(objSymbol, bIsNew);
        }
        
        public bool SaveFutures(PairTradeAnalyser.PTAService.CFutures objFutures, bool bIsNew) {
            return base.Channel.SaveFutures(objFutures, bIsNew);
        }
        
        public bool SaveFavourites(PairTradeAnalyser.PTAService.CFavourites objCFavourites, string strSession, bool bIsNew) {
            return base.Channel.SaveFavourites(objCFavourites, strSession, bIsNew);
        }
        
        public bool SaveUserMachineInfo(PairTradeAnalyser.PTAService.UserMachineInfor objUserMachineInfo, string strSession, bool IsNew) {
            return base.Channel.SaveUserMachineInfo(objUserMachineInfo, strSession, IsNew);
        }
        
        public bool SaveSettings(PairTradeAnalyser.PTAService.Settings objSettings, string strSession, bool bIsNew) {
            return base.Channel.SaveSettings(objSettings, strSession, bIsNew);
        }
        
        public System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.UserMachineInfor> GetUserMachineInfo(string strUser, string strSession) {
            return base.Channel.GetUserMachineInfo(strUser, strSession);
        }
        
        /// <summary>
        /// Keys settings on an int user id, whereas GetUserMachineInfo keys on a user string.
        /// </summary>
        public PairTradeAnalyser.PTAService.Settings GetSettings(int nUserId, string strSessionId) {
            return base.Channel.GetSettings(nUserId, strSessionId);
        }
        
        /// <summary>
        /// Counterpart of GetSymbolsInsertStatement for CFutures, likewise sent without a session
        /// string.
        /// </summary>
        public string GetFuturesUpdateStatement(PairTradeAnalyser.PTAService.CFutures objFutures) {
            return base.Channel.GetFuturesUpdateStatement(objFutures);
        }
        
        public bool IsUserExisted(string strUser, string strSession) {
            return base.Channel.IsUserExisted(strUser, strSession);
        }
        
        /// <summary>
        /// Returns one CFavourites object, while GetFavouritesList returns a collection of CFutures
        /// for the same arguments.
        /// </summary>
        public PairTradeAnalyser.PTAService.CFavourites GetFavourites(string strUser, string strSession) {
            return base.Channel.GetFavourites(strUser, strSession);
        }
        
        public System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.CFutures> GetFavouritesList(string strUser, string strSession) {
            return base.Channel.GetFavouritesList(strUser, strSession);
        }
        
        /// <summary>
        /// GetFavouritesDistinct and GetFavouritesBySectorId send no user or session argument.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.CFavourites> GetFavouritesDistinct() {
            return base.Channel.GetFavouritesDistinct();
        }
        
        public System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.CFavourites> GetFavouritesBySectorId(int nSectorId) {
            return base.Channel.GetFavouritesBySectorId(nSectorId);
        }
        
        public System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.CFutures> GetFuturesList(string strSession) {
            return base.Channel.GetFuturesList(strSession);
        }
        
        /// <summary>
        /// Returns only a bool for the id; LoggedUserInfo returns the LoginInfo object for an id.
        /// </summary>
        public bool GetLoginInfoByUserId(int nUserId) {
            return base.Channel.GetLoginInfoByUserId(nUserId);
        }
        
        /// <summary>
        /// Sends two user strings, strUser then strUserName, and no session.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.CFavourites> GetDistinctFavourites(string strUser, string strUserName) {
            return base.Channel.GetDistinctFavourites(strUser, strUserName);
        }
        
        /// <summary>
        /// bIsNew comes before strSession here, the reverse of SaveFavourites and SaveSettings.
        /// </summary>
        public bool AddToVirtualTrade(PairTradeAnalyser.PTAService.VirtualData objVirtualData, bool bIsNew, string strSession) {
            return base.Channel.AddToVirtualTrade(objVirtualData, bIsNew, strSession);
        }
        
        public System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.VirtualData> GetVirtualTradeData(string strSession) {
            return base.Channel.GetVirtualTradeData(strSession);
        }
        
        /// <summary>
        /// The ByUserId reads add an int user id to the session string; the Exist variants are
        /// separate contract operations with the same arguments.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.VirtualData> GetVirtualTradeDataByUserId(int nUserId, string strSession) {
            return base.Channel.GetVirtualTradeDataByUserId(nUserId, strSession);
        }
        
        public System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.VirtualData> GetVirtualTradeExistDataByUserId(int nUserId, string strSession) {
            return base.Channel.GetVirtualTradeExistDataByUserId(nUserId, strSession);
        }
        
        public System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.VirtualData> GetVirtualTradeExistData(string strSession) {
            return base.Channel.GetVirtualTradeExistData(strSession);
        }
        
        /// <summary>
        /// Returns a DateTime value type, so the result is never null; no session is sent.
        /// </summary>
        public System.DateTime GetLatestSymbolDate() {
            return base.Channel.GetLatestSymbolDate();
        }
        
        public System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.CFutures> GetSymbolList(string strSession) {
            return base.Channel.GetSymbolList(strSession);
        }
        
        public PairTradeAnalyser.PTAService.Login Getlogins(string strUserName) {
            return base.Channel.Getlogins(strUserName);
        }
        
        /// <summary>
        /// AuthenticUser returns an int for name and password, while AuthenticateUser also sends
        /// strMacAddress and returns a Session object.
        /// </summary>
        public int AuthenticUser(string strUserName, string strPassword) {
            return base.Channel.AuthenticUser(strUserName, strPassword);
        }
        
        public PairTradeAnalyser.PTAService.Session AuthenticateUser(string strUserName, string strPassword, string strMacAddress) {
            return base.Channel.AuthenticateUser(strUserName, strPassword, strMacAddress);
        }
        
        /// <summary>
        /// Returns Symbol items for two symbols; the single-symbol GetLatestLTPForSymbol returns
        /// plain strings instead.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.Symbol> GetLatestLTPForSymbols(string strSymbolOne, string strSymbolTwo, string strSession) {
            return base.Channel.GetLatestLTPForSymbols(strSymbolOne, strSymbolTwo, strSession);
        }
        
        /// <summary>
        /// The ResultCalendar insert-statement, save and read calls follow the same pattern as the
        /// Symbol ones.
        /// </summary>
        public string GetResultCalendarInsertStatement(PairTradeAnalyser.PTAService.ResultCalendar objResultCalendar) {
            return base.Channel.GetResultCalendarInsertStatement(objResultCalendar);
        }
        
        public bool SaveResultCalendar(PairTradeAnalyser.PTAService.ResultCalendar objResultCalendar, bool bIsNew) {
            return base.Channel.SaveResultCalendar(objResultCalendar, bIsNew);
        }
        
        public System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.ResultCalendar> GetResultCalendar(string strSession) {
            return base.Channel.GetResultCalendar(strSession);
        }
        
        public System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.Announcements> GetAnnouncements(string strSession) {
            return base.Channel.GetAnnouncements(strSession);
        }
        
        public System.Collections.ObjectModel.ObservableCollection<string> GetLatestLTPForSymbol(string strSymbolOne, string strSession) {
            return base.Channel.GetLatestLTPForSymbol(strSymbolOne, strSession);
        }
        
        /// <summary>
        /// All favourite ids travel in one string, forwarded without parsing.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.CFutures> GetFavouritesList2(string strFavouriteIds, string strSession) {
            return base.Channel.GetFavouritesList2(strFavouriteIds, strSession);
        }
        
        public PairTradeAnalyser.PTAService.Login GetWplogins() {
            return base.Channel.GetWplogins();
        }
        
        /// <summary>
        /// CheckSubscription, SubscriptionPeriod and DemoPeriod return ints; DemoDuration and
        /// SubscriptPeriod take only the user name and no session.
        /// </summary>
        public int CheckSubscription(string strUserName) {
            return base.Channel.CheckSubscription(strUserName);
        }
        
        public int SubscriptionPeriod(string strUserName, string strSessionId) {
            return base.Channel.SubscriptionPeriod(strUserName, strSessionId);
        }
        
        public int DemoPeriod(string strUserName, string strSessionId) {
            return base.Channel.DemoPeriod(strUserName, strSessionId);
        }
        
        /// <summary>
        /// Same signature as UpdateLoginDetails, yet each is routed to its own contract operation.
        /// </summary>
        public bool UpdateLoginInfo(int nUserId, string strSessionId) {
            return base.Channel.UpdateLoginInfo(nUserId, strSessionId);
        }
        
        public System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.StrongSymbols> GetStrongSymbols() {
            return base.Channel.GetStrongSymbols();
        }
        
        /// <summary>
        /// Returns PTAService.PairsCorrelation items, a different type from Models.PairsCorrelation
        /// despite the shared name, so turning them into model rows means copying property by
        /// property.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.PairsCorrelation> FindCorrelation() {
            return base.Channel.FindCorrelation();
        }
        
        /// <summary>
        /// Sends only the pair string and returns one EodSummary.
        /// </summary>
        public PairTradeAnalyser.PTAService.EodSummary CalculateSignalData(string strPair) {
            return base.Channel.CalculateSignalData(strPair);
        }
        
        public int DemoDuration(string strUserName) {
            return base.Channel.DemoDuration(strUserName);
        }
        
        public int SubscriptPeriod(string strUserName) {
            return base.Channel.SubscriptPeriod(strUserName);
        }
        
        public System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.TrendingPairs> GetTrendingPairs() {
            return base.Channel.GetTrendingPairs();
        }
        
        /// <summary>
        /// Returns nothing, so the caller learns of a failure only through an exception from the
        /// channel.
        /// </summary>
        public void SetTrialExpStatus(string strUserName) {
            base.Channel.SetTrialExpStatus(strUserName);
        }
        
        /// <summary>
        /// GetAlertsList and DeleteAlert take their ids as strings, not ints.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.Alerts> GetAlertsList(string strUserId) {
            return base.Channel.GetAlertsList(strUserId);
        }
        
        public bool DeleteAlert(string strAlertId) {
            return base.Channel.DeleteAlert(strAlertId);
        }
        
        /// <summary>
        /// Returns one MainDataCube for strPair; the list variants drop the pair and add nMean, and
        /// GetCalculatedDataListForUser also adds strUser.
        /// </summary>
        public PairTradeAnalyser.PTAService.MainDataCube GetCalculatedData(string strPair, int nDays, double dCorrelation, string strSessionId) {
            return base.Channel.GetCalculatedData(strPair, nDays, dCorrelation, strSessionId);
        }
        
        public System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.MainDataCube> GetCalculatedDataList(int nDays, double dCorrelation, int nMean, string strSessionId) {
            return base.Channel.GetCalculatedDataList(nDays, dCorrelation, nMean, strSessionId);
        }
        
        public System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.MainDataCube> GetCalculatedDataListForUser(int nDays, double dCorrelation, int nMean, string strUser, string strSessionId) {
            return base.Channel.GetCalculatedDataListForUser(nDays, dCorrelation, nMean, strUser, strSessionId);
        }
        
        /// <summary>
        /// dtVT is forwarded unchanged together with both symbols and the session id.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.VirtualData> GetVTDataForLog(string strSymbolOne, string strSymbolTwo, System.DateTime dtVT, string strSessionId) {
            return base.Channel.GetVTDataForLog(strSymbolOne, strSymbolTwo, dtVT, strSessionId);
        }
        
        /// <summary>
        /// ValidateUserSessionInfo answers with a bool, while UpdateSessionInfo sends the session
        /// and strMAC and returns nothing.
        /// </summary>
        public bool ValidateUserSessionInfo(string strSessionId) {
            return base.Channel.ValidateUserSessionInfo(strSessionId);
        }
        
        public void UpdateSessionInfo(string strSessionId, string strMAC) {
            base.Channel.UpdateSessionInfo(strSessionId, strMAC);
        }
        
        public PairTradeAnalyser.PTAService.LoginInfo LoggedUserInfo(int nUserId) {
            return base.Channel.LoggedUserInfo(nUserId);
        }
        
        /// <summary>
        /// Sends the caller's version string and returns the service's string reply without
        /// interpreting it.
        /// </summary>
        public string CheckForUpdate(string StrCurrentVersion) {
            return base.Channel.CheckForUpdate(StrCurrentVersion);
        }
        
        /// <summary>
        /// Same signature and return type as AuthenticateUser, but routed to its own contract
        /// operation.
        /// </summary>
        public PairTradeAnalyser.PTAService.Session AuthenticateUserr(string strUserName, string strPassword, string strMacAddress) {
            return base.Channel.AuthenticateUserr(strUserName, strPassword, strMacAddress);
        }
        
        public bool UpdateLoginDetails(int nUserId, string strSessionId) {
            return base.Channel.UpdateLoginDetails(nUserId, strSessionId);
        }
        
        /// <summary>
        /// IsFileDownloaded reads a per-user flag on the service, and UpdateDownloadStatus sends an
        /// update for the same user name with no return value.
        /// </summary>
        public bool IsFileDownloaded(string strUsername) {
            return base.Channel.IsFileDownloaded(strUsername);
        }
        
        public void UpdateDownloadStatus(string strUsername) {
            base.Channel.UpdateDownloadStatus(strUsername);
        }
        
        /// <summary>
        /// Sends no arguments and returns the CoIntegration rows.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.CoIntegration> GetCoIntegrationData() {
            return base.Channel.GetCoIntegrationData();
        }
        
        /// <summary>
        /// Returns a string reply rather than a bool, so callers must read its text to tell how the
        /// change went.
        /// </summary>
        public string ChangePassword(string strUserName, string Password) {
            return base.Channel.ChangePassword(strUserName, Password);
        }
        
        /// <summary>
        /// Keys on an int UserId and the strMacName string, returning a bool.
        /// </summary>
        public bool UpdateLoginByMac(int UserId, string strMacName) {
            return base.Channel.UpdateLoginByMac(UserId, strMacName);
        }
        
        /// <summary>
        /// Maps a user name to the int id that calls such as GetSettings and UpdateLoginInfo
        /// expect.
        /// </summary>
        public int GetUserIdByUserName(string sUserName) {
            return base.Channel.GetUserIdByUserName(sUserName);
        }

    }
}
