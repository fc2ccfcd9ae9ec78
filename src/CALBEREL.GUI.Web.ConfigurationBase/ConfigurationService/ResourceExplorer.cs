/*
 * Gives the configuration web pages a local object that forwards its configuration queries, checks
 * and setters to the contract object returned by
 * FRWClientConnector.Instance.Interface<ICFGResourceExplorerContract>(), passing each result
 * straight back. Each forwarding method wraps its call in try/catch and hands any exception to
 * HandleException. HandleException rethrows unless the exception's type name marks an
 * authentication or user failure and a Page was supplied, in which case the response is redirected
 * to Login.aspx. Only when HandleException returns does a method fall through to its fixed
 * default, such as null, 0, false or an empty dictionary. Calls made through
 * IATVisualResourceExplorerContract go to the base explorer class instead of the connector.
 */
using CALBEREL.Atlas;
using CALBEREL.Atlas.AD;
using CALBEREL.Atlas.Visualization;
using CALBEREL.Atlas.Visualization.Config.Administrator;
using CALBEREL.Atlas.Visualization.Config.AD;
using CALBEREL.Atlas.Visualization.Config.FileSystem;
using CALBEREL.Atlas.Visualization.Config.Server;
using CALBEREL.Atlas.Visualization.Wcf.Contracts;
using CALBEREL.Atlas.Visualization.Wcf.Contracts.Config;
using CALBEREL.Atlas.UMS;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using CALBEREL.Atlas.Resource;
using CALBEREL.GUI.Framework;
using CALBEREL.GUI.Framework.Web.Services;
using Response = CALBEREL.GUI.Framework.Web.Services.Response;

namespace CALBEREL.GUI.Web.ConfigurationBase
{
    /// <summary>
    /// Implements ICFGResourceExplorerContract directly while also passing it as the base class's
    /// type argument, so page code can call these methods on this object; the explicit members at
    /// the end keep the visual explorer calls on the base implementation.
    /// </summary>
    public class ResourceExplorer : FRWVisualResourceExplorer<ICFGResourceExplorerContract>, ICFGResourceExplorerContract, IATVisualResourceExplorerContract
    {
        /// <summary>
        /// Decides error handling: when set, an authentication or user exception redirects this
        /// page's response to the login page; when null, the same exception is rethrown.
        /// </summary>
        private Page page;
        /// <summary>
        /// Set by the session constructor; an instance built that way has a null page, so
        /// HandleException rethrows every exception instead of redirecting.
        /// </summary>
        private HttpSessionState session;

        /// <summary>
        /// For page code: authentication and user exceptions end in a redirect, and the calling
        /// method then returns its fallback value.
        /// </summary>
        public ResourceExplorer(Page page)
        {
            this.page = page;
            this.session = null;
        }

        /// <summary>
        /// For callers without a Page; with page null, HandleException never returns normally, so
        /// the fallback returns below cannot be reached through this constructor.
        /// </summary>
        public ResourceExplorer(HttpSessionState session)
        {
            this.page = null;
            this.session = session;
        }

        public int AdminGetCount()
        {
            try
            {
                // The contract object is requested on every call rather than kept in a field, so
                // this class stores no connection state; the remote result is returned unchanged.
                return FRWClientConnector.Instance.Interface<ICFGResourceExplorerContract>().AdminGetCount();
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }

            // Reached only when HandleException returned, which only happens after a login
            // redirect; callers cannot tell this 0 from a real count of zero.
            return 0;
        }

        public CFGAdministrator Administrator()
        {
            try
            {
                return FRWClientConnector.Instance.Interface<ICFGResourceExplorerContract>().Administrator();
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }

            // Null here means the call ended in a redirect, not that no administrator exists; the
            // remote call's own null would look the same.
            return null;
        }

        public string CheckAccessAD(string path, ATADAccessTypes accessType, string binding, string username, string password)
        {
            try
            {
                return FRWClientConnector.Instance.Interface<ICFGResourceExplorerContract>().CheckAccessAD(path, accessType, binding, username, password);
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }

            return null;
        }

        public String CheckOlive(string uri, string host, int port, bool authenticationEnabled, CALBEREL.Atlas.ATCltDefines.ProxyAuthenticationModes authenticationMode, string authenticationUsername, string authenticationPassword)
        {
            try
            {
                return FRWClientConnector.Instance.Interface<ICFGResourceExplorerContract>().CheckOlive(uri, host, port, authenticationEnabled, authenticationMode, authenticationUsername, authenticationPassword);
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }

            return null;
        }

        /// <summary>
        /// All sixteen values go to the contract in the same order, with the port passed as a
        /// string; the returned text comes back as given, or null after a redirect.
        /// </summary>
        public String CheckPBX(int pbxType, string pbxHostIPAddress, string pbxPort, string pwd, string user, string axlIPAddress, string axlUsername, string axlPassword, bool axlSSL, bool sipProxySecure, string switchName, string dialParamCountryCode, string dialParamAreaCode, string dialParamHomeNumber, string dialParamInternalCnoLength, string dialParamTrkAccessCode)
        {
            try
            {
                return FRWClientConnector.Instance.Interface<ICFGResourceExplorerContract>().CheckPBX(pbxType, pbxHostIPAddress, pbxPort, pwd, user, axlIPAddress, axlUsername, axlPassword, axlSSL, sipProxySecure, switchName, dialParamCountryCode, dialParamAreaCode, dialParamHomeNumber, dialParamInternalCnoLength, dialParamTrkAccessCode);
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }

            return null;
        }

        /// <summary>
        /// The proxy defaults to null and is forwarded as given; the tuple pairs the outcome with
        /// an error text.
        /// </summary>
        public (bool Result, string ErrorMessage) CheckConnectivity(WebProxy a_proxy = null)
        {
            try
            {
                return FRWClientConnector.Instance.Interface<ICFGResourceExplorerContract>().CheckConnectivity(a_proxy);
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }

            // The fallback reports failure with no message, so callers must allow ErrorMessage to
            // be null when Result is false.
            return (false, null);
        }

        public bool CheckReadPermissions(string path)
        {
            try
            {
                return FRWClientConnector.Instance.Interface<ICFGResourceExplorerContract>().CheckReadPermissions(path);
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }

            return false;
        }

        public bool CheckReadPermissionsAD(string folderPath, ATADAccessTypes accessType, string binding, string username, string password)
        {
            try
            {
                return FRWClientConnector.Instance.Interface<ICFGResourceExplorerContract>().CheckReadPermissionsAD(folderPath, accessType, binding, username, password);
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }

            // A false here may come from the remote check or from a redirect; the return value
            // alone cannot tell them apart.
            return false;
        }

        public string[] CheckSearchQueryAD(string serverBase, string serverFilter, bool recursive, string username, string password)
        {
            try
            {
                return FRWClientConnector.Instance.Interface<ICFGResourceExplorerContract>().CheckSearchQueryAD(serverBase, serverFilter, recursive, username, password);
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }

            // Null, not an empty array, after a redirect, so callers should check for null before
            // iterating.
            return null;
        }

        public string[] CheckSecurityGroupAD(string securityGroup, string username, string password)
        {
            try
            {
                return FRWClientConnector.Instance.Interface<ICFGResourceExplorerContract>().CheckSecurityGroupAD(securityGroup, username, password);
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }

            return null;
        }

        public Dictionary<string, string> GetDefaultAnnouncementLanguages()
        {
            try
            {
                return FRWClientConnector.Instance.Interface<ICFGResourceExplorerContract>().GetDefaultAnnouncementLanguages();
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }

            return null;
        }

        public CFGWizardSetupSession GetDefaultConfigurationAssistentDatas()
        {
            try
            {
                return FRWClientConnector.Instance.Interface<ICFGResourceExplorerContract>().GetDefaultConfigurationAssistentDatas();
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }

            return null;
        }

        public char GetDirectorySeparatorChar()
        {
            try
            {
                return FRWClientConnector.Instance.Interface<ICFGResourceExplorerContract>().GetDirectorySeparatorChar();
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }

            // The null character is the fallback separator, so a result of '\0' means no server
            // answer was obtained.
            return '\0';
        }

        public int GetNoOfImportableUsers()
        {
            try
            {
                return FRWClientConnector.Instance.Interface<ICFGResourceExplorerContract>().GetNoOfImportableUsers();
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }

            return 0;
        }

        public string[] GetPathHierarchy(string pathType, string path, ATADAccessTypes accessType, string binding, string username, string password)
        {
            try
            {
                return FRWClientConnector.Instance.Interface<ICFGResourceExplorerContract>().GetPathHierarchy(pathType, path, accessType, binding, username, password);
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }

            return null;
        }

        public List<Tuple<string, bool>> GetPBXTypeInfoTAPI()
        {
            try
            {
                return FRWClientConnector.Instance.Interface<ICFGResourceExplorerContract>().GetPBXTypeInfoTAPI();
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }

            return null;
        }

        public List<DictionaryEntry> GetPBXTypeList()
        {
            try
            {
                return FRWClientConnector.Instance.Interface<ICFGResourceExplorerContract>().GetPBXTypeList();
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }

            return null;
        }

        public Dictionary<int, int> GetPBXTypeMappingList()
        {
            try
            {
                return FRWClientConnector.Instance.Interface<ICFGResourceExplorerContract>().GetPBXTypeMappingList();
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }

            return null;
        }

        public byte[] GetServerFile(String path)
        {
            try
            {
                // The file content comes back as the remote call returned it; after a redirect the
                // result is null rather than an empty array.
                return FRWClientConnector.Instance.Interface<ICFGResourceExplorerContract>().GetServerFile(path);
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }

            return null;
        }

        public String GetServerLanguage()
        {
            try
            {
                return FRWClientConnector.Instance.Interface<ICFGResourceExplorerContract>().GetServerLanguage();
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }

            return null;
        }

        public Dictionary<string, string> GetSupportedAdminLanguages()
        {
            try
            {
                return FRWClientConnector.Instance.Interface<ICFGResourceExplorerContract>().GetSupportedAdminLanguages();
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }

            return null;
        }

        public List<DictionaryEntry> GetSMTPEncryptionModes()
        {
            try
            {
                return FRWClientConnector.Instance.Interface<ICFGResourceExplorerContract>().GetSMTPEncryptionModes();
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }

            return null;
        }

        public Dictionary<string, string> GetSupportedLanguages()
        {
            try
            {
                return FRWClientConnector.Instance.Interface<ICFGResourceExplorerContract>().GetSupportedLanguages();
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }

            return null;
        }

        public String GetUserContainerId(string guidConfigGroup)
        {
            try
            {
                return FRWClientConnector.Instance.Interface<ICFGResourceExplorerContract>().GetUserContainerId(guidConfigGroup);
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }

            return null;
        }

        public Dictionary<String, byte[]> GetUserCoverpageFileDatas(String[] coverPageGuids)
        {
            try
            {
                return FRWClientConnector.Instance.Interface<ICFGResourceExplorerContract>().GetUserCoverpageFileDatas(coverPageGuids);
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }

            return null;
        }

        public UMSFaxCoverPageCollection GetUserCoverpageInfos(ref bool allowChangeCoverpage, ref string defaultCoverpage)
        {
            try
            {
                // Both ref arguments are passed through to the contract call, so any values it
                // assigns reach the caller's variables.
                return FRWClientConnector.Instance.Interface<ICFGResourceExplorerContract>().GetUserCoverpageInfos(ref allowChangeCoverpage, ref defaultCoverpage);
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }

            // On this fallback path the ref variables are not reset, so they keep whatever they
            // held when the exception occurred, while the collection comes back null.
            return null;
        }

        public string GetUserDefaultLanguage()
        {
            try
            {
                return FRWClientConnector.Instance.Interface<ICFGResourceExplorerContract>().GetUserDefaultLanguage();
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }

            return null;
        }

        public Dictionary<String, String> GetUsersForBranch(String guidBranch)
        {
            try
            {
                return FRWClientConnector.Instance.Interface<ICFGResourceExplorerContract>().GetUsersForBranch(guidBranch);
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }

            // Unlike most getters here, the fallback is an empty dictionary rather than null, so
            // callers can enumerate the result without a null check.
            return new Dictionary<string, string>();
        }

        public Dictionary<String, String> GetUsersForConfigGroup(String guidConfigGroup)
        {
            try
            {
                return FRWClientConnector.Instance.Interface<ICFGResourceExplorerContract>().GetUsersForConfigGroup(guidConfigGroup);
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }

            // Same empty-dictionary fallback as GetUsersForBranch.
            return new Dictionary<string, string>();
        }

        /// <summary>
        /// Has no body: the constructors already set the only fields, so nothing has to run before
        /// the forwarding methods are called.
        /// </summary>
        public void Init()
        {
        }

        public bool IsConfigurationAssistentAlreadyStarted()
        {
            try
            {
                return FRWClientConnector.Instance.Interface<ICFGResourceExplorerContract>().IsConfigurationAssistentAlreadyStarted();
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }

            return false;
        }

        public Boolean IsMobileControlConfigurationEnabled()
        {
            try
            {
                return FRWClientConnector.Instance.Interface<ICFGResourceExplorerContract>().IsMobileControlConfigurationEnabled();
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }

            return false;
        }

        public string ResolvePathAD(string path)
        {
            try
            {
                return FRWClientConnector.Instance.Interface<ICFGResourceExplorerContract>().ResolvePathAD(path);
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }

            return null;
        }

        public CFGFileSystemDirectory ResolveRootDirectoryAsTree(string path, bool includeDirectories, bool includeFiles, bool refresh, string[] searchPatterns)
        {
            try
            {
                return FRWClientConnector.Instance.Interface<ICFGResourceExplorerContract>().ResolveRootDirectoryAsTree(path, includeDirectories, includeFiles, refresh, searchPatterns);
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }

            return null;
        }

        public CFGADDirectoryEntry ResolveRootDirectoryAsTreeAD(string path, bool includeParents, bool includeChildren, bool refresh, ATADAccessTypes accessType, string binding, string username, string password)
        {
            try
            {
                return FRWClientConnector.Instance.Interface<ICFGResourceExplorerContract>().ResolveRootDirectoryAsTreeAD(path, includeParents, includeChildren, refresh, accessType, binding, username, password);
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }

            return null;
        }

        public void SetConfigurationAssistentDatas(CFGWizardSetupSession cfgWizardSetupSession)
        {
            try
            {
                // Nothing is returned, so after a redirect the caller gets no sign that the wizard
                // data might not have been stored.
                FRWClientConnector.Instance.Interface<ICFGResourceExplorerContract>().SetConfigurationAssistentDatas(cfgWizardSetupSession);
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }
        }

        public void SetUserDefaultLanguage(String a_language)
        {
            try
            {
                // Same silent outcome as SetConfigurationAssistentDatas when the exception ends in
                // a redirect.
                FRWClientConnector.Instance.Interface<ICFGResourceExplorerContract>().SetUserDefaultLanguage(a_language);
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }
        }

        public void SetUserLanguage(String a_language)
        {
            try
            {
                FRWClientConnector.Instance.Interface<ICFGResourceExplorerContract>().SetUserLanguage(a_language);
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }
        }

        /// <summary>
        /// Method handles the exceptions: navigate to login or re-throw.
        /// </summary>
        /// <param name="exception">Exception to deal with.</param>
        protected override void HandleException(Exception exception)
        {
            // Matches on the simple type name string, not with 'is', so a subclass with a
            // different name falls to the rethrow branch, while any type sharing one of these
            // three names, from any namespace, is treated as a login failure.
            if (exception.GetType().Name.Equals(nameof(ATClientConnectorAuthenticationFailedException)) ||
                exception.GetType().Name.Equals(nameof(ATUserExceptionInterlock)) ||
                exception.GetType().Name.Equals(nameof(ATUserException)))
            {
                // Without a page there is no response to redirect, so even these exceptions go
                // back to the caller.
                if (this.page != null)
                {
                    // Response here is the framework Response class from the using alias, not a
                    // page property; it is given the page's HttpResponse and the relative target
                    // Login.aspx. If this call returns, HandleException returns normally and the
                    // calling method uses its fallback value.
                    Response.Redirect(this.page.Response, "Login.aspx");
                }
                else
                {
                    throw exception;
                }
            }
            else
            {
                // Any other exception type reaches the caller of the forwarding method regardless
                // of whether a page is set.
                throw exception;
            }
        }

        /// <summary>
        /// Returns true only for a string that ATGuid accepts as valid and that represents the
        /// empty guid; a malformed string returns false rather than reaching the constructor.
        /// </summary>
        private bool IsEmptyGuid(String a_guid)
        {
            // Validation runs first, so the ATGuid constructor only ever sees strings that passed
            // IsValidGuid.
            if (ATGuid.IsValidGuid(a_guid))
            {
                return new ATGuid(a_guid).IsEmptyGuid;
            }

            return false;
        }

        #region IATVisualResourceExplorerContract Implementation

        /// <summary>
        /// Explicit implementation: calls made through an IATVisualResourceExplorerContract
        /// reference go to the base class's GetContextList, not to the connector, and are not
        /// wrapped in HandleException here.
        /// </summary>
        IATVisualResourceContainer IATVisualResourceExplorerContract.GetContextList(bool a_recursiv, ATVisualResourceTypes a_resType, bool a_withActionDatas)
        {
            return base.GetContextList(a_recursiv, a_resType, a_withActionDatas);
        }

        /// <summary>
        /// This overload narrows the listing with a container id and object type, and the next one
        /// adds a filter; each forwards its arguments unchanged.
        /// </summary>
        IATVisualResourceContainer IATVisualResourceExplorerContract.GetContextList(string a_containerID, string a_containerObjectType, bool a_recursiv, ATVisualResourceTypes a_resType, bool a_withActionDatas)
        {
            return base.GetContextList(a_containerID, a_containerObjectType, a_recursiv, a_resType, a_withActionDatas);
        }

        IATVisualResourceContainer IATVisualResourceExplorerContract.GetContextList(string a_containerID, string a_containerObjectType, bool a_recursiv, ATVisualResourceTypes a_resType, bool a_withActionDatas, IATVisualFilter a_filter)
        {
            return base.GetContextList(a_containerID, a_containerObjectType, a_recursiv, a_resType, a_withActionDatas, a_filter);
        }

        /// <summary>
        /// Returns the base class's filter object for the given type, the kind of value the
        /// filtered GetContextList overload takes.
        /// </summary>
        IATVisualFilter IATVisualResourceExplorerContract.GetFilterObject(string a_objectType)
        {
            return base.GetFilterObject(a_objectType);
        }

        /// <summary>
        /// Forwards the three identifiers unchanged; with no try/catch here, any exception from the
        /// base call propagates to the caller.
        /// </summary>
        IATVisualObject IATVisualResourceExplorerContract.GetResource(string a_parentID, string a_objectID, string a_objectType)
        {
            return base.GetResource(a_parentID, a_objectID, a_objectType);
        }

        #endregion IATVisualResourceExplorerContract Implementation
    }
}
