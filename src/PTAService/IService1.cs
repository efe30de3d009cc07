namespace PairTradeAnalyser.PTAService
{
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="PTAService.IService1")]
    public interface IService1
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetSymbolData", ReplyAction="http://tempuri.org/IService1/GetSymbolDataResponse")]
        System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.Symbol> GetSymbolData(string strSymbol, System.DateTime dtStart, System.DateTime dtEnd, string strSession);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetSymbolSpotData", ReplyAction="http://tempuri.org/IService1/GetSymbolSpotDataResponse")]
        System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.Symbol> GetSymbolSpotData(string strSymbol, System.DateTime dtStart, System.DateTime dtEnd, string strSession);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetSymData", ReplyAction="http://tempuri.org/IService1/GetSymDataResponse")]
        System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.Symbol> GetSymData(string strSymbol, System.DateTime dtStart, System.DateTime dtEnd);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetSymSpotData", ReplyAction="http://tempuri.org/IService1/GetSymSpotDataResponse")]
        System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.Symbol> GetSymSpotData(string strSymbol, System.DateTime dtStart, System.DateTime dtEnd);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetSymbolTodayData", ReplyAction="http://tempuri.org/IService1/GetSymbolTodayDataResponse")]
        System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.Symbol> GetSymbolTodayData(string strSymbol, System.DateTime dtStart, System.DateTime dtEnd, string strSession);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetFutures", ReplyAction="http://tempuri.org/IService1/GetFuturesResponse")]
        System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.CFutures> GetFutures(int nSectorId, string strFutureTxt, string strSession);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetAllSectors", ReplyAction="http://tempuri.org/IService1/GetAllSectorsResponse")]
        System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.CSectors> GetAllSectors(string strSession);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/UpdateFutures", ReplyAction="http://tempuri.org/IService1/UpdateFuturesResponse")]
        bool UpdateFutures(int nFutureId, int nLotSize, string strSession);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetSymbolListWithFavourites", ReplyAction="http://tempuri.org/IService1/GetSymbolListWithFavouritesResponse")]
        System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.CFavourites> GetSymbolListWithFavourites(string strUserId, string strSession);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetSymbolListWithFavouritesId", ReplyAction="http://tempuri.org/IService1/GetSymbolListWithFavouritesIdResponse")]
        System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.CFavourites> GetSymbolListWithFavouritesId(int nFavouritesId, string strFutureTxt, string strSession);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetSymbolListFromFutures", ReplyAction="http://tempuri.org/IService1/GetSymbolListFromFuturesResponse")]
        System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.CFutures> GetSymbolListFromFutures(string strUser, string strSession);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetSymbolsInsertStatement", ReplyAction="http://tempuri.org/IService1/GetSymbolsInsertStatementResponse")]
        string GetSymbolsInsertStatement(PairTradeAnalyser.PTAService.Symbol objSymbol);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/SaveSymobls", ReplyAction="http://tempuri.org/IService1/SaveSymoblsResponse")]
        bool SaveSymobls(PairTradeAnalyser.PTAService.Symbol objSymbol, bool bIsNew);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/SaveFutures", ReplyAction="http://tempuri.org/IService1/SaveFuturesResponse")]
        bool SaveFutures(PairTradeAnalyser.PTAService.CFutures objFutures, bool bIsNew);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/SaveFavourites", ReplyAction="http://tempuri.org/IService1/SaveFavouritesResponse")]
        bool SaveFavourites(PairTradeAnalyser.PTAService.CFavourites objCFavourites, string strSession, bool bIsNew);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/SaveUserMachineInfo", ReplyAction="http://tempuri.org/IService1/SaveUserMachineInfoResponse")]
        bool SaveUserMachineInfo(PairTradeAnalyser.PTAService.UserMachineInfor objUserMachineInfo, string strSession, bool IsNew);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/SaveSettings", ReplyAction="http://tempuri.org/IService1/SaveSettingsResponse")]
        bool SaveSettings(PairTradeAnalyser.PTAService.Settings objSettings, string strSession, bool bIsNew);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetUserMachineInfo", ReplyAction="http://tempuri.org/IService1/GetUserMachineInfoResponse")]
        System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.UserMachineInfor> GetUserMachineInfo(string strUser, string strSession);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetSettings", ReplyAction="http://tempuri.org/IService1/GetSettingsResponse")]
        PairTradeAnalyser.PTAService.Settings GetSettings(int nUserId, string strSessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetFuturesUpdateStatement", ReplyAction="http://tempuri.org/IService1/GetFuturesUpdateStatementResponse")]
        string GetFuturesUpdateStatement(PairTradeAnalyser.PTAService.CFutures objFutures);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/IsUserExisted", ReplyAction="http://tempuri.org/IService1/IsUserExistedResponse")]
        bool IsUserExisted(string strUser, string strSession);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetFavourites", ReplyAction="http://tempuri.org/IService1/GetFavouritesResponse")]
        PairTradeAnalyser.PTAService.CFavourites GetFavourites(string strUser, string strSession);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetFavouritesList", ReplyAction="http://tempuri.org/IService1/GetFavouritesListResponse")]
        System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.CFutures> GetFavouritesList(string strUser, string strSession);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetFavouritesDistinct", ReplyAction="http://tempuri.org/IService1/GetFavouritesDistinctResponse")]
        System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.CFavourites> GetFavouritesDistinct();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetFavouritesBySectorId", ReplyAction="http://tempuri.org/IService1/GetFavouritesBySectorIdResponse")]
        System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.CFavourites> GetFavouritesBySectorId(int nSectorId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetFuturesList", ReplyAction="http://tempuri.org/IService1/GetFuturesListResponse")]
        System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.CFutures> GetFuturesList(string strSession);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetLoginInfoByUserId", ReplyAction="http://tempuri.org/IService1/GetLoginInfoByUserIdResponse")]
        bool GetLoginInfoByUserId(int nUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetDistinctFavourites", ReplyAction="http://tempuri.org/IService1/GetDistinctFavouritesResponse")]
        System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.CFavourites> GetDistinctFavourites(string strUser, string strUserName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/AddToVirtualTrade", ReplyAction="http://tempuri.org/IService1/AddToVirtualTradeResponse")]
        bool AddToVirtualTrade(PairTradeAnalyser.PTAService.VirtualData objVirtualData, bool bIsNew, string strSession);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetVirtualTradeData", ReplyAction="http://tempuri.org/IService1/GetVirtualTradeDataResponse")]
        System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.VirtualData> GetVirtualTradeData(string strSession);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetVirtualTradeDataByUserId", ReplyAction="http://tempuri.org/IService1/GetVirtualTradeDataByUserIdResponse")]
        System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.VirtualData> GetVirtualTradeDataByUserId(int nUserId, string strSession);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetVirtualTradeExistDataByUserId", ReplyAction="http://tempuri.org/IService1/GetVirtualTradeExistDataByUserIdResponse")]
        System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.VirtualData> GetVirtualTradeExistDataByUserId(int nUserId, string strSession);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetVirtualTradeExistData", ReplyAction="http://tempuri.org/IService1/GetVirtualTradeExistDataResponse")]
        System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.VirtualData> GetVirtualTradeExistData(string strSession);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetLatestSymbolDate", ReplyAction="http://tempuri.org/IService1/GetLatestSymbolDateResponse")]
        System.DateTime GetLatestSymbolDate();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetSymbolList", ReplyAction="http://tempuri.org/IService1/GetSymbolListResponse")]
        System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.CFutures> GetSymbolList(string strSession);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/Getlogins", ReplyAction="http://tempuri.org/IService1/GetloginsResponse")]
        PairTradeAnalyser.PTAService.Login Getlogins(string strUserName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/AuthenticUser", ReplyAction="http://tempuri.org/IService1/AuthenticUserResponse")]
        int AuthenticUser(string strUserName, string strPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/AuthenticateUser", ReplyAction="http://tempuri.org/IService1/AuthenticateUserResponse")]
        PairTradeAnalyser.PTAService.Session AuthenticateUser(string strUserName, string strPassword, string strMacAddress);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetLatestLTPForSymbols", ReplyAction="http://tempuri.org/IService1/GetLatestLTPForSymbolsResponse")]
        System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.Symbol> GetLatestLTPForSymbols(string strSymbolOne, string strSymbolTwo, string strSession);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetResultCalendarInsertStatement", ReplyAction="http://tempuri.org/IService1/GetResultCalendarInsertStatementResponse")]
        string GetResultCalendarInsertStatement(PairTradeAnalyser.PTAService.ResultCalendar objResultCalendar);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/SaveResultCalendar", ReplyAction="http://tempuri.org/IService1/SaveResultCalendarResponse")]
        bool SaveResultCalendar(PairTradeAnalyser.PTAService.ResultCalendar objResultCalendar, bool bIsNew);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetResultCalendar", ReplyAction="http://tempuri.org/IService1/GetResultCalendarResponse")]
        System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.ResultCalendar> GetResultCalendar(string strSession);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetAnnouncements", ReplyAction="http://tempuri.org/IService1/GetAnnouncementsResponse")]
        System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.Announcements> GetAnnouncements(string strSession);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetLatestLTPForSymbol", ReplyAction="http://tempuri.org/IService1/GetLatestLTPForSymbolResponse")]
        System.Collections.ObjectModel.ObservableCollection<string> GetLatestLTPForSymbol(string strSymbolOne, string strSession);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetFavouritesList2", ReplyAction="http://tempuri.org/IService1/GetFavouritesList2Response")]
        System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.CFutures> GetFavouritesList2(string strFavouriteIds, string strSession);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetWplogins", ReplyAction="http://tempuri.org/IService1/GetWploginsResponse")]
        PairTradeAnalyser.PTAService.Login GetWplogins();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/CheckSubscription", ReplyAction="http://tempuri.org/IService1/CheckSubscriptionResponse")]
        int CheckSubscription(string strUserName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/SubscriptionPeriod", ReplyAction="http://tempuri.org/IService1/SubscriptionPeriodResponse")]
        int SubscriptionPeriod(string strUserName, string strSessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/DemoPeriod", ReplyAction="http://tempuri.org/IService1/DemoPeriodResponse")]
        int DemoPeriod(string strUserName, string strSessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/UpdateLoginInfo", ReplyAction="http://tempuri.org/IService1/UpdateLoginInfoResponse")]
        bool UpdateLoginInfo(int nUserId, string strSessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetStrongSymbols", ReplyAction="http://tempuri.org/IService1/GetStrongSymbolsResponse")]
        System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.StrongSymbols> GetStrongSymbols();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/FindCorrelation", ReplyAction="http://tempuri.org/IService1/FindCorrelationResponse")]
        System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.PairsCorrelation> FindCorrelation();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/CalculateSignalData", ReplyAction="http://tempuri.org/IService1/CalculateSignalDataResponse")]
        PairTradeAnalyser.PTAService.EodSummary CalculateSignalData(string strPair);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/DemoDuration", ReplyAction="http://tempuri.org/IService1/DemoDurationResponse")]
        int DemoDuration(string strUserName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/SubscriptPeriod", ReplyAction="http://tempuri.org/IService1/SubscriptPeriodResponse")]
        int SubscriptPeriod(string strUserName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetTrendingPairs", ReplyAction="http://tempuri.org/IService1/GetTrendingPairsResponse")]
        System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.TrendingPairs> GetTrendingPairs();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/SetTrialExpStatus", ReplyAction="http://tempuri.org/IService1/SetTrialExpStatusResponse")]
        void SetTrialExpStatus(string strUserName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetAlertsList", ReplyAction="http://tempuri.org/IService1/GetAlertsListResponse")]
        System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.Alerts> GetAlertsList(string strUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/DeleteAlert", ReplyAction="http://tempuri.org/IService1/DeleteAlertResponse")]
        bool DeleteAlert(string strAlertId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetCalculatedData", ReplyAction="http://tempuri.org/IService1/GetCalculatedDataResponse")]
        PairTradeAnalyser.PTAService.MainDataCube GetCalculatedData(string strPair, int nDays, double dCorrelation, string strSessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetCalculatedDataList", ReplyAction="http://tempuri.org/IService1/GetCalculatedDataListResponse")]
        System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.MainDataCube> GetCalculatedDataList(int nDays, double dCorrelation, int nMean, string strSessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetCalculatedDataListForUser", ReplyAction="http://tempuri.org/IService1/GetCalculatedDataListForUserResponse")]
        System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.MainDataCube> GetCalculatedDataListForUser(int nDays, double dCorrelation, int nMean, string strUser, string strSessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetVTDataForLog", ReplyAction="http://tempuri.org/IService1/GetVTDataForLogResponse")]
        System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.VirtualData> GetVTDataForLog(string strSymbolOne, string strSymbolTwo, System.DateTime dtVT, string strSessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/ValidateUserSessionInfo", ReplyAction="http://tempuri.org/IService1/ValidateUserSessionInfoResponse")]
        bool ValidateUserSessionInfo(string strSessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/UpdateSessionInfo", ReplyAction="http://tempuri.org/IService1/UpdateSessionInfoResponse")]
        void UpdateSessionInfo(string strSessionId, string strMAC);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/LoggedUserInfo", ReplyAction="http://tempuri.org/IService1/LoggedUserInfoResponse")]
        PairTradeAnalyser.PTAService.LoginInfo LoggedUserInfo(int nUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/CheckForUpdate", ReplyAction="http://tempuri.org/IService1/CheckForUpdateResponse")]
        string CheckForUpdate(string StrCurrentVersion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/AuthenticateUserr", ReplyAction="http://tempuri.org/IService1/AuthenticateUserrResponse")]
        PairTradeAnalyser.PTAService.Session AuthenticateUserr(string strUserName, string strPassword, string strMacAddress);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/UpdateLoginDetails", ReplyAction="http://tempuri.org/IService1/UpdateLoginDetailsResponse")]
        bool UpdateLoginDetails(int nUserId, string strSessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/IsFileDownloaded", ReplyAction="http://tempuri.org/IService1/IsFileDownloadedResponse")]
        bool IsFileDownloaded(string strUsername);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/UpdateDownloadStatus", ReplyAction="http://tempuri.org/IService1/UpdateDownloadStatusResponse")]
        void UpdateDownloadStatus(string strUsername);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetCoIntegrationData", ReplyAction="http://tempuri.org/IService1/GetCoIntegrationDataResponse")]
        System.Collections.ObjectModel.ObservableCollection<PairTradeAnalyser.PTAService.CoIntegration> GetCoIntegrationData();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/ChangePassword", ReplyAction="http://tempuri.org/IService1/ChangePasswordResponse")]
        string ChangePassword(string strUserName, string Password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/UpdateLoginByMac", ReplyAction="http://tempuri.org/IService1/UpdateLoginByMacResponse")]
        bool UpdateLoginByMac(int UserId, string strMacName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetUserIdByUserName", ReplyAction="http://tempuri.org/IService1/GetUserIdByUserNameResponse")]
        int GetUserIdByUserName(string sUserName);
    }
}
