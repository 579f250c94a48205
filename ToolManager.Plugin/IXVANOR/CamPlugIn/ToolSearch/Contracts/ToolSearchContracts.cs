using System.Collections.Generic;
using System.Xml.Serialization;

namespace IXVANOR.CamPlugIn.ToolSearch.Contracts
{
    /// <summary>
    /// A tool class of ToolClassesAndParameters.xml with the parameters the views show for it.
    /// </summary>
    public class ToolClass
    {
        [XmlAttribute]
        public string Id { get; set; }

        [XmlElement("Parameter")]
        public List<Parameter> Parameters { get; set; }
    }

    public class Parameter
    {
        [XmlAttribute]
        public string Id { get; set; }

        public Description Description { get; set; }

        [XmlAttribute]
        public int SortOrder { get; set; }

        /// <summary>
        /// The value type, as FieldTypeResolver reads it.
        /// </summary>
        [XmlAttribute]
        public int FieldTypeId { get; set; }

        [XmlAttribute]
        public ColumnType ColumnType { get; set; }

        [XmlAttribute]
        public bool IsToolListPositionParameter { get; set; }
    }

    public class Description
    {
        [XmlElement("Translation")]
        public List<Translation> Translations { get; set; } = new List<Translation>();
    }

    /// <summary>
    /// A parameter's caption in one culture; Key is the culture name.
    /// </summary>
    public class Translation
    {
        [XmlAttribute]
        public string Key { get; set; }

        [XmlAttribute]
        public string Value { get; set; }
    }

    public enum ColumnType
    {
        None,
        ResultsIncludedInGrid
    }
}
