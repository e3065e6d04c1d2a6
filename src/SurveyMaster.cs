using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Multipoint.Sdk;

namespace Region
{
    public class SurveyMaster
    {
        /// <summary>
        /// Reads questions.xml from the program's folder on every call and returns the question
        /// texts in file order.
        /// </summary>
        public string[] ReadXMLFile()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "questions.xml");
            return XDocument.Load(path).Root.Elements("question").Select(q => q.Value).ToArray();
        }

        /// <summary>
        /// Gives each connected mouse its place in the device list as its Id, which picks its panel.
        /// </summary>
        public void InitializedConnectedMice()
        {
            for (int i = 0; i < MultipointSdk.Instance.MouseDeviceList.Count; i++)
            {
                MultipointSdk.Instance.MouseDeviceList[i].Id = i;
            }
        }
    }
}
