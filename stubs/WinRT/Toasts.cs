// Stand-in for the Windows Runtime toast notifications (Windows.UI.Notifications, Windows.Data.Xml.Dom,
// Windows.Foundation), which exist only on Windows 10. Written from the program's calls: the template is a real
// XML document the caller fills in; showing it needs Windows' notification centre, which is not rebuilt.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Windows.Data.Xml.Dom;
using Windows.Foundation;

namespace Windows.Foundation
{
    public delegate void TypedEventHandler<TSender, TResult>(TSender sender, TResult args);
}

namespace Windows.Data.Xml.Dom
{
    public interface IXmlNode
    {
        string InnerText { get; set; }
        IXmlNode AppendChild(IXmlNode newChild);
    }

    public abstract class XmlNodeBase : IXmlNode
    {
        internal readonly System.Xml.XmlNode Node;

        internal XmlNodeBase(System.Xml.XmlNode node)
        {
            Node = node;
        }

        public string InnerText
        {
            get { return Node.InnerText; }
            set { Node.InnerText = value; }
        }

        public IXmlNode AppendChild(IXmlNode newChild)
        {
            Node.AppendChild(((XmlNodeBase)newChild).Node);
            return newChild;
        }
    }

    public class XmlElement : XmlNodeBase
    {
        internal XmlElement(System.Xml.XmlElement node) : base(node)
        {
        }

        public void SetAttribute(string attributeName, string attributeValue)
        {
            ((System.Xml.XmlElement)Node).SetAttribute(attributeName, attributeValue);
        }
    }

    public class XmlText : XmlNodeBase
    {
        internal XmlText(System.Xml.XmlText node) : base(node)
        {
        }
    }

    public class XmlNodeList : ReadOnlyCollection<IXmlNode>
    {
        internal XmlNodeList(IList<IXmlNode> list) : base(list)
        {
        }
    }

    public class XmlDocument
    {
        private readonly System.Xml.XmlDocument _document = new System.Xml.XmlDocument();

        public void LoadXml(string xml)
        {
            _document.LoadXml(xml);
        }

        public XmlNodeList GetElementsByTagName(string tagName)
        {
            var list = new List<IXmlNode>();
            foreach (System.Xml.XmlElement element in _document.GetElementsByTagName(tagName))
                list.Add(new XmlElement(element));
            return new XmlNodeList(list);
        }

        public XmlText CreateTextNode(string data)
        {
            return new XmlText(_document.CreateTextNode(data));
        }
    }
}

namespace Windows.UI.Notifications
{
    public enum ToastTemplateType
    {
        ToastImageAndText04
    }

    public class ToastNotification
    {
        public ToastNotification(XmlDocument content)
        {
        }

        public event TypedEventHandler<ToastNotification, object> Activated;
    }

    public class ToastNotifier
    {
        /// <summary>
        /// Windows hands the toast to its notification centre; there is none here, so nothing is shown.
        /// </summary>
        public void Show(ToastNotification notification)
        {
        }
    }

    public static class ToastNotificationManager
    {
        /// <summary>
        /// The template's layout: one image and three text lines.
        /// </summary>
        public static XmlDocument GetTemplateContent(ToastTemplateType type)
        {
            var template = new XmlDocument();
            template.LoadXml("<toast><visual><binding template=\"" + type +
                             "\"><image id=\"1\" src=\"\"/><text id=\"1\"/><text id=\"2\"/><text id=\"3\"/></binding></visual></toast>");
            return template;
        }

        public static ToastNotifier CreateToastNotifier(string applicationId)
        {
            return new ToastNotifier();
        }
    }
}
