using System;
using Agilent.MassSpectrometry.DataAnalysis;

// Reads the MSScan.xsd named on the command line, lists its fields in order and validates it.
using (var schemaReader = new MsScanSchemaReader())
{
  IMsScanSchemaReader reader = schemaReader;
  reader.ReadSchema( args[0] );
  Console.WriteLine( "Schema version {0}", reader.SchemaVersion );
  for (int i = 1; i <= reader.Count; ++i)
  {
    MsScanHdrField field = reader.Field( i );
    Console.WriteLine( "{0,3} {1,-28} {2}", i, reader.Name( field ), reader.FieldValueType( field ) );
  }
  string message;
  Console.WriteLine( reader.ValidateSchema( out message ) ? "valid" : "invalid: " + message );
}
