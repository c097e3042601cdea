namespace Fenlalio.Archive.Entities
{
    /// <remarks/>
    [System.Xml.Serialization.XmlType(Namespace = "http://www.fenlalio.pt/nextway/entities")]
    [System.Xml.Serialization.XmlRoot(Namespace = "http://www.fenlalio.pt/nextway/entities", IsNullable = false)]
    [System.CodeDom.Compiler.GeneratedCode("Xsd2Code", "3.0.0.25846")]
    public enum EntitiesToIndexList
    {
        /// <remarks/>
        Dummy = 0,
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlType(Namespace = "http://www.fenlalio.pt/nextway/entities")]
    [System.Xml.Serialization.XmlRoot(Namespace = "http://www.fenlalio.pt/nextway/entities", IsNullable = false)]
    [System.CodeDom.Compiler.GeneratedCode("Xsd2Code", "3.0.0.25846")]
    public enum EntitiesToIndexListShowInGlobal
    {
        /// <remarks/>
        Dummy = 0,
    }


    /// <remarks/>
    [System.Xml.Serialization.XmlType(Namespace = "http://www.fenlalio.pt/nextway/entities")]
    [System.Xml.Serialization.XmlRoot(Namespace = "http://www.fenlalio.pt/nextway/entities", IsNullable = false)]
    [System.CodeDom.Compiler.GeneratedCode("Xsd2Code", "3.0.0.25846")]
    public enum EntitiesToIndexListShowInManagement
    {
        /// <remarks/>
        Dummy = 0,
    }

}
