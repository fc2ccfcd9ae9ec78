/*
 * A list view visitor that holds a DataSet, given either to the constructor or taken from the list
 * view in SetListView, and returns null for every visited node.
 */
using CALBEREL.Atlas.Visualization;
using CALBEREL.GUI.Framework.Web;
using System.Data;

namespace CALBEREL.GUI.Web.ConfigurationBase
{
    public class ListCollectorDummy : FRWListViewVisitor
    {
        private DataSet dataSet;

        public ListCollectorDummy()
        {
        }

        public ListCollectorDummy(DataSet dataSet)
        {
            this.dataSet = dataSet;
        }

        public override void SetListView(Framework.FRWListView listView)
        {
            this.dataSet = listView.DataSet;
        }

        public override object Visit(IATVisualObject node, object param)
        {
            return null;
        }
    }
}
