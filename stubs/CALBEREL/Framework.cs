// Stand-in for the maker's CALBEREL.GUI.Framework library: the client connector to the Atlas
// server (answered by the in-process AtlasServer stand-in), the resource explorer base, list views.
using System;
using System.Data;
using System.Web;
using CALBEREL.Atlas.Server;
using CALBEREL.Atlas.Visualization;
using CALBEREL.Atlas.Visualization.Wcf.Contracts;

namespace CALBEREL.GUI.Framework
{
    public class FRWClientConnector
    {
        public static FRWClientConnector Instance { get; } = new FRWClientConnector();

        public FRWActionManager ActionManager { get; } = new FRWActionManager();

        public T Interface<T>() { return (T)(object)AtlasServer.Instance; }
    }

    public class FRWActionManager
    {
        public object GetActionParameter(string module, string manager, string parentID, string objectID, string actionID)
        {
            return AtlasServer.Instance.GetActionParameter(manager, objectID, actionID);
        }
    }

    public abstract class FRWVisualResourceExplorer<T> where T : IATVisualResourceExplorerContract
    {
        protected abstract void HandleException(Exception exception);

        private TResult Call<TResult>(Func<T, TResult> call)
        {
            try
            {
                return call(FRWClientConnector.Instance.Interface<T>());
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }
            return default(TResult);
        }

        public IATVisualResourceContainer GetContextList(bool a_recursiv, ATVisualResourceTypes a_resType, bool a_withActionDatas)
        {
            return Call(server => server.GetContextList(a_recursiv, a_resType, a_withActionDatas));
        }

        public IATVisualResourceContainer GetContextList(string a_containerID, string a_containerObjectType, bool a_recursiv, ATVisualResourceTypes a_resType, bool a_withActionDatas)
        {
            return Call(server => server.GetContextList(a_containerID, a_containerObjectType, a_recursiv, a_resType, a_withActionDatas));
        }

        public IATVisualResourceContainer GetContextList(string a_containerID, string a_containerObjectType, bool a_recursiv, ATVisualResourceTypes a_resType, bool a_withActionDatas, IATVisualFilter a_filter)
        {
            return Call(server => server.GetContextList(a_containerID, a_containerObjectType, a_recursiv, a_resType, a_withActionDatas, a_filter));
        }

        public IATVisualFilter GetFilterObject(string a_objectType)
        {
            return Call(server => server.GetFilterObject(a_objectType));
        }

        public IATVisualObject GetResource(string a_parentID, string a_objectID, string a_objectType)
        {
            return Call(server => server.GetResource(a_parentID, a_objectID, a_objectType));
        }
    }

    /// <summary>Implemented by the site's main page: the node selected in its tree.</summary>
    public interface IApplicationMainFormConfiguration
    {
        IATVisualObject SelectedNodeObjectInfo { get; }
    }

    public interface IFRWUserControl
    {
    }

    public class FRWListView
    {
        public DataSet DataSet { get; set; }
    }
}

namespace CALBEREL.GUI.Framework.Web
{
    public abstract class FRWListViewVisitor
    {
        public abstract void SetListView(FRWListView listView);

        public abstract object Visit(IATVisualObject node, object param);
    }
}

namespace CALBEREL.GUI.Framework.Web.Services
{
    public static class Response
    {
        public static void Redirect(HttpResponse response, string url)
        {
            response.Redirect(url, false);
        }
    }
}
