/*
 * An XML-serializable map that says, for each entity type, which named attributes map to which
 * fields, whether each is required or has a default, and how incoming values are translated
 * through from/to pairs. EntityMap holds AttributeMap entries under an attributes element, and
 * each AttributeMap holds ValueMap entries under a mapping element.
 */
using System.Xml.Serialization;

namespace TeamWork.Core.Models
{
    [Serializable]
    [XmlRoot("entity")]
    public class EntityMap
    {
        [XmlAttribute("entitytype")]
        public string EntityType { get; set; }

        [XmlAttribute("add")]
        public bool Add { get; set; }

        [XmlAttribute("update")]
        public bool Update { get; set; }

        [XmlArray("attributes")]
        [XmlArrayItem("attribute")]
        public List<AttributeMap> Attributes { get; set; }
    }

    [Serializable]
    public class AttributeMap
    {
        /// <summary>
        /// Add and Update default to true here, and XmlSerializer runs this constructor before
        /// applying attributes, so an add or update attribute missing from the XML leaves the value
        /// true.
        /// </summary>
        public AttributeMap()
        {
            Add = true;
            Update = true;
        }

        [XmlAttribute("name")]
        public string Name { get; set; }

        [XmlAttribute("field")]
        public string Field { get; set; }

        [XmlAttribute("required")]
        public bool Required { get; set; }

        [XmlAttribute("default")]
        public string DefaultValue { get; set; }

        [XmlArray("mapping")]
        [XmlArrayItem("map")]
        public List<ValueMap> ValueMapping { get; set; }

        [XmlAttribute("add")]
        public bool Add { get; set; }

        [XmlAttribute("update")]
        public bool Update { get; set; }
    }

    [Serializable]
    public class ValueMap
    {
        [XmlAttribute("from")]
        public string From { get; set; }

        [XmlAttribute("to")]
        public string To { get; set; }
    }
}
