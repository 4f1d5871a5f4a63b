using System.Collections.Generic;
using System.IO;

namespace Agilent.MassSpectrometry.DataAnalysis
{
  /// <summary>
  /// Reads an MSScan.xsd into the ordered list of the fields of a scan record.
  /// </summary>
  public interface IMsScanSchemaReader
  {
    void ReadSchema( string schemaFileName );

    int SchemaVersion
    {
      get;
    }

    /// <summary>
    /// Checks the schema read against the rules of its version.
    /// </summary>
    /// <param name="validationErrorMsg">Why the schema is not valid, else empty.</param>
    /// <returns>True if the schema is valid.</returns>
    bool ValidateSchema( out string validationErrorMsg );

    int Count
    {
      get;
    }

    void Close();

    void Clear();

    void SetHasValues( MsScanHdrField field, bool flag );

    bool ContainsKey( MsScanHdrField field );

    string Name( MsScanHdrField field );

    int FieldNumber( MsScanHdrField field );

    DataFileValueDataType FieldValueType( MsScanHdrField field );

    bool HasValues( MsScanHdrField field );

    MsScanHdrField Field( int fieldNum );

    List<MsScanHdrField> ComplexFieldsInOrder
    {
      get;
    }

    void AddSpecialField( MsScanHdrField field );
  }

  public interface IMsScanSchemaReader2 : IMsScanSchemaReader
  {
    void ReadSchema( Stream schemaFileStream );
  }
}
