using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using Agilent.MassSpectrometry.DataAnalysis;
using Xunit;

namespace Agilent.MassSpectrometry.DataAnalysis.Tests
{
  public class MsScanSchemaReaderTests
  {
    private static string SamplePath( string sample )
    {
      return Path.Combine( AppContext.BaseDirectory, "data", sample );
    }

    /// <summary>The text of a sample schema with one piece of it replaced.</summary>
    private static string Edited( string sample, string from, string to )
    {
      string text = File.ReadAllText( SamplePath( sample ) );
      Assert.Contains( from, text );
      return text.Replace( from, to );
    }

    private static IMsScanSchemaReader Read( string text )
    {
      IMsScanSchemaReader2 reader = new MsScanSchemaReader();
      reader.ReadSchema( new MemoryStream( Encoding.UTF8.GetBytes( text ) ) );
      return reader;
    }

    /// <summary>"valid", or the reason the schema is not.</summary>
    private static string Validate( string text )
    {
      string message;
      return Read( text ).ValidateSchema( out message ) ? "valid" : message;
    }

    [Fact]
    public void ReadsTheFieldsInOrderFromAFileOrAStream()
    {
      MsScanHdrField[] expected =
      {
        MsScanHdrField.ScanRecordStart, MsScanHdrField.ScanId, MsScanHdrField.ScanMethodNumber, MsScanHdrField.TimeSegmentId,
        MsScanHdrField.ScanTime, MsScanHdrField.MsLevel, MsScanHdrField.ScanType, MsScanHdrField.Tic, MsScanHdrField.BasePeakMz,
        MsScanHdrField.BasePeakValue, MsScanHdrField.CycleNumber, MsScanHdrField.IonPolarity,
        MsScanHdrField.DdParamsStart, MsScanHdrField.DdScanId1, MsScanHdrField.DdScanId2,
        MsScanHdrField.SpectrumParamsStart, MsScanHdrField.SpectrumFormatID, MsScanHdrField.SpectrumOffset,
        MsScanHdrField.ByteCount, MsScanHdrField.PointCount, MsScanHdrField.MinX, MsScanHdrField.MaxX,
        MsScanHdrField.XSpecificStart, MsScanHdrField.XSpecificOffset, MsScanHdrField.XSpecificByteCount
      };
      using (var fromFile = new MsScanSchemaReader())
      using (var fromStream = new MsScanSchemaReader())
      {
        ( (IMsScanSchemaReader)fromFile ).ReadSchema( SamplePath( "MSScan.v2.xsd" ) );
        using (Stream stream = File.OpenRead( SamplePath( "MSScan.v2.xsd" ) ))
          ( (IMsScanSchemaReader2)fromStream ).ReadSchema( stream );

        foreach (IMsScanSchemaReader reader in new IMsScanSchemaReader[] { fromFile, fromStream })
        {
          Assert.Equal( 2, reader.SchemaVersion );
          Assert.Equal( expected.Length, reader.Count );
          for (int i = 1; i <= expected.Length; ++i)
          {
            Assert.Equal( expected[i - 1], reader.Field( i ) );
            Assert.Equal( i, reader.FieldNumber( expected[i - 1] ) );
          }
          Assert.Equal( "BasePeakMZ", reader.Name( MsScanHdrField.BasePeakMz ) );
          Assert.Equal( "ByteCount", reader.Name( MsScanHdrField.XSpecificByteCount ) );
          Assert.Equal( DataFileValueDataType.Int16, reader.FieldValueType( MsScanHdrField.MsLevel ) );
          Assert.Equal( DataFileValueDataType.Int64, reader.FieldValueType( MsScanHdrField.XSpecificOffset ) );
          Assert.Equal( DataFileValueDataType.Unspecified, reader.FieldValueType( MsScanHdrField.SpectrumParamsStart ) );
          Assert.False( reader.ContainsKey( MsScanHdrField.Padding ) );
          Assert.Equal( new[] { MsScanHdrField.DdParamsStart, MsScanHdrField.SpectrumParamsStart, MsScanHdrField.XSpecificStart },
                        reader.ComplexFieldsInOrder );
          Assert.True( reader.HasValues( MsScanHdrField.ScanRecordStart ) );
          Assert.True( reader.HasValues( MsScanHdrField.DdParamsStart ) );
          Assert.True( reader.HasValues( MsScanHdrField.SpectrumParamsStart ) );
          Assert.True( reader.HasValues( MsScanHdrField.XSpecificStart ) );
          Assert.False( reader.HasValues( MsScanHdrField.ScanId ) );
        }
      }
    }

    /// <summary>A reader on the base class alone, listing the simple-typed elements it meets.</summary>
    private class ElementLister : SchemaReaderBase
    {
      public readonly List<string> Names = new List<string>();

      public void Read( XmlSchemaElement element )
      {
        ReadXmlSchemaElement( null, element );
      }

      protected override void ReadSchemaSimpleType( string parentString, XmlSchemaElement element )
      {
        Names.Add( element.Name );
      }
    }

    [Fact]
    public void BaseReaderReadsTheContentOfNamedComplexTypes()
    {
      var set = new XmlSchemaSet();
      XmlSchema schema = set.Add( null, SamplePath( "MSScan.v2.xsd" ) );
      set.Compile();
      var lister = new ElementLister();
      lister.Read( (XmlSchemaElement)schema.Elements[new XmlQualifiedName( "MSScan" )] );
      Assert.Equal( "ScanID", lister.Names[0] );
      Assert.Contains( "DDScanID2", lister.Names );
      Assert.Equal( "ByteCount", lister.Names[lister.Names.Count - 1] );
    }

    [Fact]
    public void FieldsCanBeFlaggedAddedAndCleared()
    {
      IMsScanSchemaReader reader = Read( File.ReadAllText( SamplePath( "MSScan.v2.xsd" ) ) );

      reader.SetHasValues( MsScanHdrField.ScanId, true );
      Assert.True( reader.HasValues( MsScanHdrField.ScanId ) );
      Assert.Throws<Exception>( () => reader.SetHasValues( MsScanHdrField.FrameId, true ) );
      Assert.False( reader.HasValues( MsScanHdrField.FrameId ) );

      reader.AddSpecialField( MsScanHdrField.Status );
      Assert.Equal( 26, reader.Count );
      Assert.Equal( MsScanHdrField.Status, reader.Field( 26 ) );
      Assert.Equal( "Status", reader.Name( MsScanHdrField.Status ) );
      Assert.Equal( DataFileValueDataType.Unspecified, reader.FieldValueType( MsScanHdrField.Status ) );

      reader.Clear();
      Assert.Equal( 0, reader.Count );
      Assert.Empty( reader.ComplexFieldsInOrder );
      Assert.False( reader.ContainsKey( MsScanHdrField.ScanId ) );
    }

    [Theory]
    [InlineData( "MSScan.v1.xsd" )]
    [InlineData( "MSScan.v2.xsd" )]
    [InlineData( "MSScan.v3.xsd" )]
    public void SampleSchemasAreValid( string sample )
    {
      Assert.Equal( "valid", Validate( File.ReadAllText( SamplePath( sample ) ) ) );
    }

    [Theory]
    [InlineData( "0.9" )]
    [InlineData( "3.4" )]
    public void UnreadableVersionsAreRefused( string version )
    {
      var e = Assert.Throws<NotSupportedException>( () => Read( Edited( "MSScan.v3.xsd", "version=\"3.1\"", "version=\"" + version + "\"" ) ) );
      Assert.Equal( "The schema file version " + version + " is not supported.", e.Message );
    }

    [Fact]
    public void VersionWithoutRulesReadsButDoesNotValidate()
    {
      IMsScanSchemaReader reader = Read( Edited( "MSScan.v3.xsd", "version=\"3.1\"", "version=\"4.0\"" ) );
      Assert.Equal( 4, reader.SchemaVersion );
      string message;
      Assert.False( reader.ValidateSchema( out message ) );
      Assert.Equal( "This software does not support MSScan.xsd schemas with version 4.0", message );
    }

    [Fact]
    public void ElementOfUnsupportedTypeIsRefused()
    {
      var e = Assert.Throws<Exception>( () => Read( Edited( "MSScan.v3.xsd", "\"VendorGain\" type=\"xs:float\"", "\"VendorGain\" type=\"xs:string\"" ) ) );
      Assert.Contains( "VendorGain", e.Message );
    }

    private const string V1DdMz = "<xs:element name=\"DDScanParamMz\" type=\"xs:double\" />";
    private const string V1ChromScale = "<xs:element name=\"ChromScaleFactor\" type=\"xs:double\" />";

    [Theory]
    [InlineData( V1DdMz, "", "requires DDScanParamMz to be present if DDScanID is" )]
    [InlineData( V1DdMz, "<xs:element name=\"Status\" type=\"xs:int\" />" + V1DdMz, "requires DDScanParamMz to follow DDScanID" )]
    [InlineData( V1DdMz, V1DdMz + "<xs:element name=\"DDScanID2\" type=\"xs:int\" />", "does not support DDScanID2" )]
    [InlineData( "\"MSLevel\" type=\"xs:int\"", "\"MSLevel\" type=\"xs:short\"", "requires MSLevel to be of type xs:int" )]
    [InlineData( V1ChromScale, V1ChromScale + "<xs:element name=\"MassCalOffset\" type=\"xs:double\" />", "requires MassCalOffset to be of type xs:int or xs:long" )]
    [InlineData( "\"PointCount\" type=\"xs:int\" />", "\"PointCount\" type=\"xs:int\" /><xs:element name=\"ActualsOffset\" type=\"xs:long\" />", "does not include the required field element 'NumOfActualsPerScan'" )]
    [InlineData( "\"IsCollisionEnergyDynamic\" type=\"xs:boolean\"", "\"IsCollisionEnergyDynamic\" type=\"xs:double\"", "expects IsCollisionEnergyDynamic to be of type xs:int or xs:boolean" )]
    [InlineData( V1ChromScale, "<xs:element name=\"ChromScaleFactor\" type=\"xs:int\" />", "expects ChromScaleFactor to be of type xs:single" )]
    public void Version1Rules( string from, string to, string expected )
    {
      Assert.Contains( expected, Validate( Edited( "MSScan.v1.xsd", from, to ) ) );
    }

    [Fact]
    public void Version1RetypesDynamicFlagsAndChromScaleFactor()
    {
      IMsScanSchemaReader reader = Read( File.ReadAllText( SamplePath( "MSScan.v1.xsd" ) ) );
      Assert.Equal( DataFileValueDataType.Byte, reader.FieldValueType( MsScanHdrField.IsCollisionEnergyDynamic ) );
      Assert.Equal( DataFileValueDataType.Float64, reader.FieldValueType( MsScanHdrField.ChromScaleFactor ) );
      string message;
      Assert.True( reader.ValidateSchema( out message ) );
      Assert.Equal( DataFileValueDataType.Int32, reader.FieldValueType( MsScanHdrField.IsCollisionEnergyDynamic ) );
      Assert.Equal( DataFileValueDataType.Float32, reader.FieldValueType( MsScanHdrField.ChromScaleFactor ) );
    }

    private const string V2DdRef = "<xs:element name=\"DDParamValues\" type=\"DataDependentScanParamType\" />";
    private const string V2IonPolarity = "<xs:element name=\"IonPolarity\" type=\"xs:short\" />";

    [Theory]
    [InlineData( "<xs:element name=\"TIC\" type=\"xs:double\" />", "", "does not include the required field element 'TIC'" )]
    [InlineData( "<xs:element name=\"ScanID\"", "<xs:element name=\"Status\" type=\"xs:int\" /><xs:element name=\"ScanID\"", "requires ScanID to be field number 2" )]
    [InlineData( "\"MSLevel\" type=\"xs:short\"", "\"MSLevel\" type=\"xs:int\"", "requires MSLevel to be of type xs:short" )]
    [InlineData( V2IonPolarity, V2IonPolarity + "<xs:element name=\"FrameID\" type=\"xs:short\" />", "does not support FrameID" )]
    [InlineData( "\"CycleNumber\" type=\"xs:int\"", "\"CycleNumber\" type=\"xs:short\"", "requires CycleNumber to be of type xs:int" )]
    [InlineData( V2DdRef, "<xs:element name=\"More\" type=\"SpectrumParamsType\" />" + V2DdRef, "DataDependentScanParamType must come before" )]
    [InlineData( V2DdRef, V2DdRef + "<xs:element name=\"More\" type=\"XSpecificParamType\" />", "SpectrumParamValues must come before XSpecificParamType" )]
    [InlineData( "<xs:element name=\"DDScanID\" type=\"xs:int\" />", "", "Inclusion of DDScanId<n> requires an entry DDScanId<n-1>" )]
    [InlineData( "\"DDScanID2\" type=\"xs:int\" />", "\"DDScanID2\" type=\"xs:int\" /><xs:element name=\"DDScanParamMz\" type=\"xs:double\" />", "does not support the element 'DDScanParamMz'" )]
    [InlineData( "<xs:element name=\"MinX\" type=\"xs:double\" />", "", "element 'MinX' is required" )]
    [InlineData( "<xs:element name=\"Offset\" type=\"xs:long\" />", "", "element 'Offset' is required if 'XSpecificParamType' is used" )]
    [InlineData( "\"MaxX\" type=\"xs:double\" />", "\"MaxX\" type=\"xs:double\" /><xs:element name=\"ActualsOffset\" type=\"xs:long\" />", "element 'NumOfActualsPerScan' is required if 'ActualsOffset' is present" )]
    public void Version2Rules( string from, string to, string expected )
    {
      Assert.Contains( expected, Validate( Edited( "MSScan.v2.xsd", from, to ) ) );
    }

    [Fact]
    public void Version2ExtensionsNeedSubVersion1()
    {
      string text = Edited( "MSScan.v2.xsd", V2IonPolarity, V2IonPolarity + "<xs:element name=\"QuadEMV\" type=\"xs:double\" />" );
      Assert.Contains( "does not support QuadEMV", Validate( text ) );
      Assert.Equal( "valid", Validate( text.Replace( "version=\"2.0\"", "version=\"2.1\"" ) ) );
    }

    private const string V3NzPointCount = "<xs:element name=\"MsProfNzPointCount\" type=\"xs:int\" />";

    [Theory]
    [InlineData( V3NzPointCount, "", "does not include the required field element 'MsProfNzPointCount'" )]
    [InlineData( "version=\"3.1\"", "version=\"3.0\"", "does not support MsProfNzPointCount" )]
    [InlineData( "\"DriftBin\" type=\"xs:short\"", "\"DriftBin\" type=\"xs:int\"", "requires DriftBin to be of type xs:short" )]
    [InlineData( V3NzPointCount, V3NzPointCount + "<xs:element name=\"ScanTime\" type=\"xs:double\" />", "does not support ScanTime" )]
    [InlineData( "</xs:schema>", "<xs:complexType name=\"SpectrumParamsType\"><xs:sequence><xs:element name=\"PointCount\" type=\"xs:int\" /></xs:sequence></xs:complexType></xs:schema>", "does not support SpectrumParamsType" )]
    public void Version3Rules( string from, string to, string expected )
    {
      Assert.Contains( expected, Validate( Edited( "MSScan.v3.xsd", from, to ) ) );
    }

    [Fact]
    public void Version3_0RefusesUnknownFields()
    {
      string text = Edited( "MSScan.v3.xsd", V3NzPointCount, "" ).Replace( "version=\"3.1\"", "version=\"3.0\"" );
      Assert.Contains( "UnknownFloat", Validate( text ) );
    }
  }
}
