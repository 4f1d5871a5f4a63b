/*
 * Turns an XML Schema that lays out a scan-header record into a numbered list of MsScanHdrField
 * entries, then checks that list against the rules of schema version 1, 2 or 3. ReadSchema parses
 * the schema text and rejects unusable version strings. It then compiles the schema so element
 * types are resolved, and walks the top-level items: each complex type definition becomes a
 * section marker field, and the simple elements read under it take the numbers that follow. Each
 * entry is held twice, by field number in m_orderInfoDict and by enum value in m_fieldInfoDict,
 * and the order in which the three section types are referenced is kept in m_complexTypeOrder.
 * ValidateSchema must follow ReadSchema, and Clear must come before reading another schema into
 * the same reader, because numbering restarts at 1 and a repeated number throws.
 */
namespace Agilent.MassSpectrometry.DataAnalysis {
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Xml;
    using System.Xml.Schema;

    /// <summary>
    /// Implements the interface members explicitly, so they are reachable only through an
    /// IMsScanSchemaReader or IMsScanSchemaReader2 reference; the class's own methods reach them by
    /// casting this to a local named self.
    /// </summary>
    public class MsScanSchemaReader : SchemaReaderBase, IMsScanSchemaReader2, IMsScanSchemaReader {
        /// <summary>
        /// Major and minor parts of the schema's version attribute; the constructor starts them at
        /// 1 and 0, so a reader that has read nothing reports version 1 and ValidateSchema then
        /// applies the version 1 rules.
        /// </summary>
        private int m_schemaVersion;
        private int m_schemaSubVersion;
        /// <summary>
        /// One numbered field as read from the schema. The same instance is stored in both
        /// dictionaries, so setting HasValues or changing FieldValueType through one lookup is seen
        /// through the other.
        /// </summary>
        class ScanHdrFieldInfo {
            public ScanHdrFieldInfo(int fieldNum, string name, MsScanHdrField field, DataFileValueDataType valtype) {
                Field = field;
                FieldValueType = valtype;
                HasValues = false;
                Name = name;
                FieldNumber = fieldNum;
            }

            public int FieldNumber;
            public string Name;
            public MsScanHdrField Field;
            /// <summary>
            /// Starts as the mapping of the element's XML type; ValidateV1SchemaValues can
            /// overwrite it for a few fields, so for version 1 its final value is known only after
            /// validation.
            /// </summary>
            public DataFileValueDataType FieldValueType;
            /// <summary>
            /// False until SetHasValues is called; DoReadSchema sets it for each section marker
            /// after reading that section's complex type.
            /// </summary>
            public bool HasValues;
        }

        /// <summary>
        /// Key is the 1-based field number. Every added field gets its own entry here, including
        /// repeated unknown fields, so Count and the 1..Count loops in the validators see them all.
        /// </summary>
        Dictionary<int, ScanHdrFieldInfo> m_orderInfoDict;
        /// <summary>
        /// Key is the enum value. Only the first entry for each value is kept, which matters only
        /// for the Unknown* values, since a repeat of a known field throws in AddField.
        /// </summary>
        Dictionary<MsScanHdrField, ScanHdrFieldInfo> m_fieldInfoDict;
        /// <summary>
        /// Order in which elements typed as the three section complex types are met, filled by
        /// ReadXmlSchemaElement; the version 1 and 2 validators check section order from positions
        /// in this list.
        /// </summary>
        List<MsScanHdrField> m_complexTypeOrder;
        /// <summary>
        /// Last field number handed out; DoReadSchema resets it to 0 and each AddField call from
        /// DoReadSchema and ReadSchemaSimpleType pre-increments it, so numbers run 1, 2, 3 in
        /// reading order.
        /// </summary>
        int m_fieldCount;

        public MsScanSchemaReader() {
            m_schemaVersion = 1;
            m_schemaSubVersion = 0;
            m_orderInfoDict = new Dictionary<int, ScanHdrFieldInfo>();
            m_fieldInfoDict = new Dictionary<MsScanHdrField, ScanHdrFieldInfo>();
            m_complexTypeOrder = new List<MsScanHdrField>();
        }

        #region protected/private member functions

        /// <summary>
        /// Calls Close before the base cleanup; Close has an empty body, so at present only the
        /// base cleanup does any work.
        /// </summary>
        protected override void Cleanup() {
            ((IMsScanSchemaReader)this).Close();
            base.Cleanup();
        }

        /// <summary>
        /// Handles one element of a complex type, or a top-level element. An inline anonymous
        /// complex type is walked with the same parent string, so its children are numbered as if
        /// they sat directly in that parent; an inline simple type throws; an element of a named
        /// simple type is numbered by ReadSchemaSimpleType; an element of a named complex type gets
        /// no number and only its position is recorded.
        /// </summary>
        protected override void ReadXmlSchemaElement(string parentString, XmlSchemaElement element) {
            if (element.SchemaType != null) {
                if (element.SchemaType is XmlSchemaComplexType) {
                    ReadXmlSchemaComplexType(parentString, (XmlSchemaComplexType)element.SchemaType);
                }
                else {
                    Console.WriteLine("Not Implemented for the simple type");
                    throw new NotImplementedException("simple type");
                }
            }
            else if (element.ElementSchemaType is XmlSchemaSimpleType) {
                // ElementSchemaType is a post-compilation property, which is why ReadSchema
                // compiles the schema set before this walk begins.
                ReadSchemaSimpleType(parentString, element);
            }
            else {
                // A reference to one of the three section types records only where it appears
                // among the references; its fields were numbered when DoReadSchema met the type
                // definition itself. Any other complex type name falls through and leaves no
                // trace.
                switch (element.ElementSchemaType.Name) {
                    case "SpectrumParamsType":
                        m_complexTypeOrder.Add(MsScanHdrField.SpectrumParamsStart);
                        break;
                    case "DataDependentScanParamType":
                        m_complexTypeOrder.Add(MsScanHdrField.DdParamsStart);
                        break;
                    case "XSpecificParamType":
                        m_complexTypeOrder.Add(MsScanHdrField.XSpecificStart);
                        break;
                }
            }
        }

        /// <summary>
        /// Maps a schema element or complex type name to its enum value. Several spellings share
        /// one value, and ByteCount depends on isXSpecificField. An unlisted name is accepted only
        /// if its XML type is one of the six primitives below; it then gets an Unknown* value by
        /// type and isUnknownField is set so the caller can allow repeats. Example: an xs:float
        /// element named Gain returns UnknownFloat with isUnknownField true, while an xs:string
        /// element named Note throws.
        /// </summary>
        internal static MsScanHdrField FieldFromName(string name, bool isXSpecificField, XmlTypeCode xmlType, out bool isUnknownField) {
            isUnknownField = false;
            switch (name) {
                case "ScanRecordType": return MsScanHdrField.ScanRecordStart;
                case "SpectrumParamsType": return MsScanHdrField.SpectrumParamsStart;
                case "DataDependentScanParamType": return MsScanHdrField.DdParamsStart;
                case "XSpecificParamType": return MsScanHdrField.XSpecificStart;
                // Field names
                case "ActualsOffset": return MsScanHdrField.ActualsOffset;
                case "AbundanceLimit": return MsScanHdrField.AbundanceLimit;
                case "BasePeakMZ": return MsScanHdrField.BasePeakMz;
                case "BasePeakValue": return MsScanHdrField.BasePeakValue;
                case "BaseAbund": return MsScanHdrField.BaseAbund;
                case "BaseMsBin": return MsScanHdrField.BaseMsBin;
                // The same name is used in the general section and in the X-specific section, so
                // the flag picks which of the two values it becomes; NameFromField maps both back
                // to ByteCount.
                case "ByteCount": return isXSpecificField ? MsScanHdrField.XSpecificByteCount : MsScanHdrField.ByteCount;
                case "ChargeState": return MsScanHdrField.ChargeState;
                case "CollisionEnergy": return MsScanHdrField.CollisionEnergy;
                case "CompensationField": return MsScanHdrField.CompensationField;
                case "ChromScaleFactor": return MsScanHdrField.ChromScaleFactor;
                case "CycleNumber": return MsScanHdrField.CycleNumber;
                case "DDScanID": return MsScanHdrField.DdScanId1;
                case "DDScanID2": return MsScanHdrField.DdScanId2;
                case "DDScanID3": return MsScanHdrField.DdScanId3;
                case "DDScanParamMz": return MsScanHdrField.DDMzOfInterest;
                case "CalibrationID": return MsScanHdrField.DefaultCalId;
                case "DetectorGain": return MsScanHdrField.DetectorGain;
                case "DispersionField": return MsScanHdrField.DispersionField;
                case "DriftBin": return MsScanHdrField.DriftBin;
                case "DwellTime": return MsScanHdrField.DwellTime;
                case "FirstNonzeroMsBin": return MsScanHdrField.FirstNonzeroMsBin;
                case "FragmentationMode": return MsScanHdrField.FragmentationMode;
                case "Fragmentor": return MsScanHdrField.Fragmentor;
                case "FrameID": return MsScanHdrField.FrameId;
                case "IonMode": return MsScanHdrField.IonMode;
                case "IonPolarity": return MsScanHdrField.IonPolarity;
                case "IsCollisionEnergyDynamic": return MsScanHdrField.IsCollisionEnergyDynamic;
                case "IsFragmentorDynamic": return MsScanHdrField.IsFragmentorDynamic;
                case "LastNonzeroMsBin": return MsScanHdrField.LastNonzeroMsBin;
                case "MaxX": return MsScanHdrField.MaxX;
                case "MaxY": return MsScanHdrField.MaxY;
                case "MassCalOffset": return MsScanHdrField.MassCalOffset;
                case "MeasuredMassRangeMin": return MsScanHdrField.MeasuredMassRangeMin;
                case "MeasuredMassRangeMax": return MsScanHdrField.MeasuredMassRangeMax;
                case "MeasuredNoise": return MsScanHdrField.MeasuredNoise;
                case "MinX": return MsScanHdrField.MinX;
                case "MinY": return MsScanHdrField.MinY;
                case "MsPeakByteCount": return MsScanHdrField.MsPeakByteCount;
                case "MsPeakOffset": return MsScanHdrField.MsPeakOffset;
                case "MsPeakPointCount": return MsScanHdrField.MsPeakPointCount;
                case "MsPeakSpecFmtId": return MsScanHdrField.MsPeakSpecFmtId;
                case "MsPeakMaxX": return MsScanHdrField.MsPeakMaxX;
                case "MsPeakMinX": return MsScanHdrField.MsPeakMinX;
                case "MsProfByteCount": return MsScanHdrField.MsProfByteCount;
                case "MsProfFullByteCount": return MsScanHdrField.MsProfFullByteCount;
                case "MsProfOffset": return MsScanHdrField.MsProfOffset;
                case "MsProfPointCount": return MsScanHdrField.MsProfPointCount;
                case "MsProfNzPointCount": return MsScanHdrField.MsProfNzPointCount;
                case "MsProfSpecFmtId": return MsScanHdrField.MsProfSpecFmtId;
                case "MSLevel": return MsScanHdrField.MsLevel;
                case "MzOfInterest": return MsScanHdrField.MzOfInterest;
                case "MzIsolationWidth": return MsScanHdrField.MzIsolationWidth;
                // Both spellings map to NumActualsPerScan; NameFromField returns only the second
                // one.
                case "NumOfAcutalsPerScan":
                case "NumOfActualsPerScan": return MsScanHdrField.NumActualsPerScan;
                case "OneDataRangeDeltaYOffset": return MsScanHdrField.OneDataRangeDeltaYOffset;
                case "Padding": return MsScanHdrField.Padding;
                case "PointCount": return MsScanHdrField.PointCount;
                case "QuadDetectorGain": return MsScanHdrField.QuadDetectorGain;
                case "QuadEMV": return MsScanHdrField.QuadEMV;
                case "ScanID": return MsScanHdrField.ScanId;
                case "ScanMethodID": return MsScanHdrField.ScanMethodNumber;
                case "ScanTime": return MsScanHdrField.ScanTime;
                case "ScanType": return MsScanHdrField.ScanType;
                case "SpectrumFormatID": return MsScanHdrField.SpectrumFormatID;
                case "SpectrumOffset": return MsScanHdrField.SpectrumOffset;
                case "Status": return MsScanHdrField.Status;
                case "Threshold": return MsScanHdrField.Threshold;
                case "TIC": return MsScanHdrField.Tic;
                case "TimeSegmentID": return MsScanHdrField.TimeSegmentId;
                // Each pair of Tfs and Tms names maps to one value; NameFromField returns the Tfs
                // spelling.
                case "TfsBasePeakAbund":
                case "TmsBasePeakAbund": return MsScanHdrField.TfsBasePeakAbund;
                case "TfsBasePeakMz":
                case "TmsBasePeakMz": return MsScanHdrField.TfsBasePeakMz;
                case "UncompressedByteCount": return MsScanHdrField.UncompressedByteCount;
                // SamplingPeriod and Offset map to the X-specific values whatever the parent or
                // isXSpecificField, so in any section these names become XSamplingPeriod and
                // XSpecificOffset.
                case "SamplingPeriod": return MsScanHdrField.XSamplingPeriod;
                case "Offset": return MsScanHdrField.XSpecificOffset;
                // An unlisted name with XmlTypeCode.None, as passed for complex type definitions,
                // matches no inner case and reaches the throw below.
                default:
                    isUnknownField = true;
                    switch (xmlType) {
                        case XmlTypeCode.Int:
                            return MsScanHdrField.UnknownInt;
                        case XmlTypeCode.Boolean:
                        // xs:boolean is grouped with xs:byte, matching TypeFromXmlType, which
                        // stores booleans as one byte.
                        case XmlTypeCode.Byte:
                            return MsScanHdrField.UnknownByte;
                        case XmlTypeCode.Short:
                            return MsScanHdrField.UnknownShort;
                        case XmlTypeCode.Long:
                            return MsScanHdrField.UnknownLong;
                        case XmlTypeCode.Float:
                            return MsScanHdrField.UnknownFloat;
                        case XmlTypeCode.Double:
                            return MsScanHdrField.UnknownDouble;
                    }
                    break;
            }
            throw new Exception(string.Format("Unexpected field name string ({0}) with unsupported type ({1}) ", name, xmlType.ToString()));
        }

        /// <summary>
        /// Inverse of FieldFromName for listed fields, used for schema-facing names and error
        /// messages. The Unknown* values and any other unlisted value throw, so passing one of them
        /// here raises an exception instead of returning a name.
        /// </summary>
        internal static string NameFromField(MsScanHdrField field) {
            switch (field) {
                case MsScanHdrField.ScanRecordStart: return "ScanRecordType";
                case MsScanHdrField.SpectrumParamsStart: return "SpectrumParamsType";
                case MsScanHdrField.DdParamsStart: return "DataDependentScanParamType";
                case MsScanHdrField.XSpecificStart: return "XSpecificParamType";
                // Field names
                case MsScanHdrField.ActualsOffset: return "ActualsOffset";
                case MsScanHdrField.AbundanceLimit: return "AbundanceLimit";
                case MsScanHdrField.BaseAbund: return "BaseAbund";
                case MsScanHdrField.BasePeakMz: return "BasePeakMZ";
                case MsScanHdrField.BasePeakValue: return "BasePeakValue";
                case MsScanHdrField.BaseMsBin: return "BaseMsBin";
                case MsScanHdrField.ByteCount: return "ByteCount";
                case MsScanHdrField.ChargeState: return "ChargeState";
                case MsScanHdrField.CollisionEnergy: return "CollisionEnergy";
                case MsScanHdrField.CompensationField: return "CompensationField";
                case MsScanHdrField.ChromScaleFactor: return "ChromScaleFactor";
                case MsScanHdrField.CycleNumber: return "CycleNumber";
                case MsScanHdrField.DdScanId1: return "DDScanID";
                case MsScanHdrField.DdScanId2: return "DDScanID2";
                case MsScanHdrField.DdScanId3: return "DDScanID3";
                case MsScanHdrField.DDMzOfInterest: return "DDScanParamMz";
                case MsScanHdrField.DefaultCalId: return "CalibrationID";
                case MsScanHdrField.DetectorGain: return "DetectorGain";
                case MsScanHdrField.DispersionField: return "DispersionField";
                case MsScanHdrField.DriftBin: return "DriftBin";
                case MsScanHdrField.DwellTime: return "DwellTime";
                case MsScanHdrField.FirstNonzeroMsBin: return "FirstNonzeroMsBin";
                case MsScanHdrField.FragmentationMode: return "FragmentationMode";
                case MsScanHdrField.Fragmentor: return "Fragmentor";
                case MsScanHdrField.FrameId: return "FrameID";
                case MsScanHdrField.IonMode: return "IonMode";
                case MsScanHdrField.IonPolarity: return "IonPolarity";
                case MsScanHdrField.IsCollisionEnergyDynamic: return "IsCollisionEnergyDynamic";
                case MsScanHdrField.IsFragmentorDynamic: return "IsFragmentorDynamic";
                case MsScanHdrField.LastNonzeroMsBin: return "LastNonzeroMsBin";
                case MsScanHdrField.MaxX: return "MaxX";
                case MsScanHdrField.MaxY: return "MaxY";
                case MsScanHdrField.MassCalOffset: return "MassCalOffset";
                case MsScanHdrField.MeasuredMassRangeMin: return "MeasuredMassRangeMin";
                case MsScanHdrField.MeasuredMassRangeMax: return "MeasuredMassRangeMax";
                case MsScanHdrField.MeasuredNoise: return "MeasuredNoise";
                case MsScanHdrField.MinX: return "MinX";
                case MsScanHdrField.MinY: return "MinY";
                case MsScanHdrField.MsLevel: return "MSLevel";
                case MsScanHdrField.MsPeakByteCount: return "MsPeakByteCount";
                case MsScanHdrField.MsPeakOffset: return "MsPeakOffset";
                case MsScanHdrField.MsPeakPointCount: return "MsPeakPointCount";
                case MsScanHdrField.MsPeakSpecFmtId: return "MsPeakSpecFmtId";
                case MsScanHdrField.MsPeakMaxX: return "MsPeakMaxX";
                case MsScanHdrField.MsPeakMinX: return "MsPeakMinX";
                case MsScanHdrField.MsProfByteCount: return "MsProfByteCount";
                case MsScanHdrField.MsProfFullByteCount: return "MsProfFullByteCount";
                case MsScanHdrField.MsProfOffset: return "MsProfOffset";
                case MsScanHdrField.MsProfPointCount: return "MsProfPointCount";
                case MsScanHdrField.MsProfNzPointCount: return "MsProfNzPointCount";
                case MsScanHdrField.MsProfSpecFmtId: return "MsProfSpecFmtId";
                case MsScanHdrField.MzOfInterest: return "MzOfInterest";
                case MsScanHdrField.MzIsolationWidth: return "MzIsolationWidth";
                case MsScanHdrField.NumActualsPerScan: return "NumOfActualsPerScan";
                case MsScanHdrField.OneDataRangeDeltaYOffset: return "OneDataRangeDeltaYOffset";
                case MsScanHdrField.Padding: return "Padding";
                case MsScanHdrField.PointCount: return "PointCount";
                case MsScanHdrField.QuadDetectorGain: return "QuadDetectorGain";
                case MsScanHdrField.QuadEMV: return "QuadEMV";
                case MsScanHdrField.ScanId: return "ScanID";
                case MsScanHdrField.ScanMethodNumber: return "ScanMethodID";
                case MsScanHdrField.ScanTime: return "ScanTime";
                case MsScanHdrField.ScanType: return "ScanType";
                case MsScanHdrField.SpectrumFormatID: return "SpectrumFormatID";
                case MsScanHdrField.SpectrumOffset: return "SpectrumOffset";
                case MsScanHdrField.Status: return "Status";
                case MsScanHdrField.Threshold: return "Threshold";
                case MsScanHdrField.Tic: return "TIC";
                case MsScanHdrField.TimeSegmentId: return "TimeSegmentID";
                case MsScanHdrField.TfsBasePeakAbund: return "TfsBasePeakAbund";
                case MsScanHdrField.TfsBasePeakMz: return "TfsBasePeakMz";
                case MsScanHdrField.UncompressedByteCount: return "UncompressedByteCount";
                case MsScanHdrField.XSamplingPeriod: return "SamplingPeriod";
                case MsScanHdrField.XSpecificOffset: return "Offset";
                // XSpecificByteCount and ByteCount both give ByteCount, so the returned name alone
                // does not tell them apart.
                case MsScanHdrField.XSpecificByteCount: return "ByteCount";
                default:
                    throw new Exception("Unexpected field: " + field.ToString());
            }
        }

        /// <summary>
        /// Reads the leading integers of a dotted version string. Missing, blank or non-numeric
        /// parts leave 0, and anything after the second part is ignored. Examples: "2.1" gives 2
        /// and 1, " 3 " gives 3 and 0, "1.x" gives 1 and 0, "2.1.7" gives 2 and 1, null gives 0 and
        /// 0.
        /// </summary>
        void ParseSchemaVersion(string versionStr, out int version, out int subVersion) {
            version = 0;
            subVersion = 0;

            if (string.IsNullOrWhiteSpace(versionStr))
                return;

            var str = versionStr.Trim();
            var parts = str.Split('.');

            if (parts.Length >= 1) {
                int v;
                if (int.TryParse(parts[0], out v)) version = v;

                if (parts.Length >= 2 && int.TryParse(parts[1], out v)) subVersion = v;
            }
        }

        /// <summary>
        /// Order matters here: the version is checked before any field is built, and the set is
        /// compiled before DoReadSchema because the walk reads ElementSchemaType, which only
        /// compilation fills in.
        /// </summary>
        void ReadSchema(XmlReader reader) {
            // With no validation event handler, a malformed schema throws from here rather than
            // being reported and skipped.
            XmlSchema schemaInput = XmlSchema.Read(reader, null);

            ParseSchemaVersion(schemaInput.Version, out m_schemaVersion, out m_schemaSubVersion);

            // Rejects a major version of 0 or below, which includes a missing or unparsable
            // version attribute, and any minor version above 3. A major version above 3 passes
            // here and is refused later by ValidateSchema. Example: 2.4 throws here; 4.0 passes.
            if (m_schemaVersion <= 0 || m_schemaSubVersion > 3) {
                string msg = Resources.InvalidSchemaFileVersion;
                throw new NotSupportedException(string.Format(
                    CultureInfo.CurrentUICulture, msg,
                    Convert.ToString(schemaInput.Version, CultureInfo.CurrentUICulture)));
            }

            // Compile throws on errors found while resolving types. The set itself is not kept;
            // the walk reads the resolved types from the schemaInput objects.
            XmlSchemaSet set = new XmlSchemaSet();
            set.Add(schemaInput);
            set.Compile();

            DoReadSchema(schemaInput);
        }

        /// <summary>
        /// Walks the schema's top-level items in document order. Each complex type definition takes
        /// the next field number as a section marker and its elements take the numbers after it, so
        /// a section's fields are numbered contiguously right after its marker. Example: if the
        /// first complex type is ScanRecordType with nine simple non-padding elements,
        /// ScanRecordStart is number 1 and those elements are 2 to 10.
        /// </summary>
        void DoReadSchema(XmlSchema schema) {
            try {
                IMsScanSchemaReader self = this;
                // Restarting at 0 means a second read without Clear reuses numbers, and AddField
                // throws on the first one.
                m_fieldCount = 0;
                foreach (object obj in schema.Items) {
                    var ct = obj as XmlSchemaComplexType;
                    if (ct != null) {
                        // XmlTypeCode.None gives the marker an Unspecified value type; a complex
                        // type whose name FieldFromName does not list throws here.
                        AddField(++m_fieldCount, ct.Name, XmlTypeCode.None);
                        ReadXmlSchemaComplexType(ct.Name, ct);
                        // Flags the marker just added as having values, after its children have
                        // been numbered.
                        if (ct.Name == "ScanRecordType") {
                            self.SetHasValues(MsScanHdrField.ScanRecordStart, true);
                        }
                        else if (ct.Name == "SpectrumParamsType") {
                            self.SetHasValues(MsScanHdrField.SpectrumParamsStart, true);
                        }
                        else if (ct.Name == "DataDependentScanParamType") {
                            self.SetHasValues(MsScanHdrField.DdParamsStart, true);
                        }
                        else if (ct.Name == "XSpecificParamType") {
                            self.SetHasValues(MsScanHdrField.XSpecificStart, true);
                        }
                    }
                    else {
                        XmlSchemaElement el = obj as XmlSchemaElement;
                        if (el != null) {
                            // A top-level element goes through the same handler as nested ones but
                            // with a null parent, so in ReadSchemaSimpleType it takes the branch
                            // that skips padding names.
                            ReadXmlSchemaElement(null, el);
                        }
                        else {
                            // Any top-level item that is neither a complex type nor an element,
                            // such as a named simple type or a top-level attribute, writes a
                            // message and throws.
                            string msg = Resources.Err_NotImplemented;
                            Console.WriteLine(string.Format(CultureInfo.CurrentUICulture, msg,
                                Convert.ToString(obj, CultureInfo.CurrentUICulture)));
                            throw new NotImplementedException(Convert.ToString(obj, CultureInfo.CurrentUICulture));
                        }
                    }
                }
            }
            catch {
                throw;
            }
        }

        /// <summary>
        /// Shorthand for fields outside the X-specific section.
        /// </summary>
        void AddField(int fieldNum, string fieldName, XmlTypeCode xmlType) {
            AddField(fieldNum, fieldName, xmlType, false);
        }

        /// <summary>
        /// Registers one field. The field-number check comes first, then the field check. An
        /// unknown-typed field may repeat; a repeat is added by number only, and lookups by enum
        /// value keep returning the first field of that kind.
        /// </summary>
        void AddField(int fieldNum, string fieldName, XmlTypeCode xmlType, bool xSpecific) {
            bool isUnknownField;
            MsScanHdrField field = FieldFromName(fieldName, xSpecific, xmlType, out isUnknownField);
            // Runs after FieldFromName, so a known name with an unsupported XML type such as
            // xs:string throws from TypeFromXmlType, while an unknown name with that type throws
            // from FieldFromName.
            DataFileValueDataType valueType = TypeFromXmlType(xmlType);

            if (m_orderInfoDict.ContainsKey(fieldNum)) {
                throw new Exception("MsScanSchemaReader already has entry with this field number");
            }
            if (!isUnknownField && m_fieldInfoDict.ContainsKey(field)) {
                throw new Exception("MsScanSchemaReader already has entry with this field");
            }
            var fieldInfo = new ScanHdrFieldInfo(fieldNum, fieldName, field, valueType);
            m_orderInfoDict.Add(fieldNum, fieldInfo);
            if (!m_fieldInfoDict.ContainsKey(field))
                m_fieldInfoDict.Add(field, fieldInfo);
        }

        #endregion // private member functions

        #region public member functions

        /// <summary>
        /// Maps the primitive XML types allowed in a record to stored value types; None, used for
        /// complex type markers, gives Unspecified, and every other type code throws.
        /// </summary>
        internal static DataFileValueDataType TypeFromXmlType(XmlTypeCode code) {
            switch (code) {
                case XmlTypeCode.Int: return DataFileValueDataType.Int32;
                // xs:boolean is stored as a single byte.
                case XmlTypeCode.Boolean:
                case XmlTypeCode.Byte: return DataFileValueDataType.Byte;
                case XmlTypeCode.Short: return DataFileValueDataType.Int16;
                case XmlTypeCode.Long: return DataFileValueDataType.Int64;
                case XmlTypeCode.Float: return DataFileValueDataType.Float32;
                case XmlTypeCode.Double: return DataFileValueDataType.Float64;
                case XmlTypeCode.None:
                    return DataFileValueDataType.Unspecified;
            }
            throw new Exception("Unsupported element type in schema file");
        }

        /// <summary>
        /// Gives type names for validation messages; it is the reverse of TypeFromXmlType except
        /// that Byte prints as xs:byte, never xs:boolean.
        /// </summary>
        internal static string XmlTypeStr(DataFileValueDataType valType) {
            switch (valType) {
                case DataFileValueDataType.Float32: return "xs:float";
                case DataFileValueDataType.Float64: return "xs:double";
                case DataFileValueDataType.Byte: return "xs:byte";
                case DataFileValueDataType.Int16: return "xs:short";
                case DataFileValueDataType.Int32: return "xs:int";
                case DataFileValueDataType.Int64: return "xs:long";
                case DataFileValueDataType.Unspecified:
                    return "<none>";
            }
            throw new Exception("unexpected DataFileValueDataType: " + valType.ToString());
        }

        #endregion // public member functions

        #region IMsScanSchemaReader Members

        /// <summary>
        /// Reads from a caller-supplied stream. DTD processing is prohibited, so a schema with a
        /// DOCTYPE fails. On any failure Close is called and the exception is rethrown unchanged.
        /// The XmlTextReader is not closed here, so the stream is left open for the caller.
        /// </summary>
        void IMsScanSchemaReader2.ReadSchema(Stream schemaFileStream) {
            XmlReader xmlReader = null;
            try {
                xmlReader = new XmlTextReader(schemaFileStream) { DtdProcessing = DtdProcessing.Prohibit };
                ReadSchema(xmlReader);
            }
            catch {
                ((IMsScanSchemaReader) this).Close();
                throw;
            }
        }

        /// <summary>
        /// Same as the stream overload, but it opens the named file itself, and the finally block
        /// closes the reader, and with it the file, whether reading succeeded or not.
        /// </summary>
        void IMsScanSchemaReader.ReadSchema(string schemaFileName) {
            XmlReader xmlReader = null;
            try {
                xmlReader = new XmlTextReader(schemaFileName) { DtdProcessing = DtdProcessing.Prohibit };
                ReadSchema(xmlReader);
            }
            catch {
                ((IMsScanSchemaReader) this).Close();
                throw;
            }
            finally {
                if (xmlReader != null) xmlReader.Close();
            }
        }

        /// <summary>
        /// Major version only; the minor version is not exposed through this interface.
        /// </summary>
        int IMsScanSchemaReader.SchemaVersion { get { return m_schemaVersion; } }

        /// <summary>
        /// Runs the rule set for the major version read and turns any exception into a false result
        /// carrying that exception's message, so nothing thrown by the checks escapes, a missing
        /// dictionary key included. The version 1 checks also change stored value types, so
        /// FieldValueType should be read after this call.
        /// </summary>
        bool IMsScanSchemaReader.ValidateSchema(out string validationErrorMsg) {
            bool valid = true;
            validationErrorMsg = string.Empty;
            try {
                switch (m_schemaVersion) {
                    case 3:
                        ValidateV3SchemaValues();
                        break;

                    case 2:
                        ValidateV2SchemaValues();
                        break;

                    case 1:
                        ValidateV1SchemaValues();
                        break;

                    // A major version above 3 got past ReadSchema; it is refused here, and the
                    // catch below turns that into a false result.
                    default:
                        throw new Exception(string.Format("This software does not support MSScan.xsd schemas with version {0}.{1}", m_schemaVersion, m_schemaSubVersion));
                }
            }
            catch (Exception e) {
                valid = false;
                validationErrorMsg = e.Message;
            }
            return valid;
        }

        /// <summary>
        /// Counts entries by number, so each repeated unknown field and each special field adds
        /// one.
        /// </summary>
        int IMsScanSchemaReader.Count { get { return m_orderInfoDict.Count; } }

        /// <summary>
        /// Has no body, so calling it from Cleanup or after a failed read changes nothing.
        /// </summary>
        void IMsScanSchemaReader.Close() { }

        /// <summary>
        /// Empties all three collections but leaves the version numbers and m_fieldCount as they
        /// are; DoReadSchema resets m_fieldCount itself, so Clear followed by ReadSchema starts
        /// numbering from 1 again.
        /// </summary>
        void IMsScanSchemaReader.Clear() {
            m_fieldInfoDict.Clear();
            m_orderInfoDict.Clear();
            m_complexTypeOrder.Clear();
        }

        /// <summary>
        /// Throws rather than adding an entry when the field is absent; because the info object is
        /// shared, the flag is seen through both dictionaries.
        /// </summary>
        void IMsScanSchemaReader.SetHasValues(MsScanHdrField field, bool flag) 
        {
            if (m_fieldInfoDict.ContainsKey(field)) {
                m_fieldInfoDict[field].HasValues = flag;
            }
            else {
                throw new Exception("Attempt to set flag in nonexistent MsScanHdrField");
            }
        }

        bool IMsScanSchemaReader.ContainsKey(MsScanHdrField field) { return m_fieldInfoDict.ContainsKey(field); }

        /// <summary>
        /// The Unknown* values return their enum name, not the schema element name, because several
        /// elements may share one value and only the first is stored by value; any other field not
        /// read throws KeyNotFoundException from the indexer.
        /// </summary>
        string IMsScanSchemaReader.Name(MsScanHdrField field) {
            switch (field) {
                case MsScanHdrField.UnknownByte:
                case MsScanHdrField.UnknownShort:
                case MsScanHdrField.UnknownInt:
                case MsScanHdrField.UnknownLong:
                case MsScanHdrField.UnknownFloat:
                case MsScanHdrField.UnknownDouble:
                    return field.ToString();
                default: return m_fieldInfoDict[field].Name;
            }
        }

        /// <summary>
        /// Throws KeyNotFoundException for a field not read, as FieldValueType does; for an
        /// Unknown* value it reports the first field of that kind.
        /// </summary>
        int IMsScanSchemaReader.FieldNumber(MsScanHdrField field) { return m_fieldInfoDict[field].FieldNumber; }

        DataFileValueDataType IMsScanSchemaReader.FieldValueType(MsScanHdrField field) { return m_fieldInfoDict[field].FieldValueType; }

        /// <summary>
        /// Unlike the other lookups, returns false for an absent field instead of throwing.
        /// </summary>
        bool IMsScanSchemaReader.HasValues(MsScanHdrField field) { return m_fieldInfoDict.ContainsKey(field) && m_fieldInfoDict[field].HasValues; }

        /// <summary>
        /// Numbers run from 1 to Count; any other number throws KeyNotFoundException.
        /// </summary>
        MsScanHdrField IMsScanSchemaReader.Field(int fieldNum) { return m_orderInfoDict[fieldNum].Field; }

        /// <summary>
        /// Returns the live list, not a copy, so a change made by the caller changes what the
        /// validators see, and Clear empties it.
        /// </summary>
        List<MsScanHdrField> IMsScanSchemaReader.ComplexFieldsInOrder { get { return m_complexTypeOrder; } }

        /// <summary>
        /// Appends a field after the last numbered one with an Unspecified value type. It does not
        /// advance m_fieldCount, NameFromField throws for Unknown* values, and a field already
        /// present makes the second Add throw. Example: with 12 fields read, the special field
        /// becomes number 13.
        /// </summary>
        void IMsScanSchemaReader.AddSpecialField(MsScanHdrField field) {
            var valType = DataFileValueDataType.Unspecified;
            string name = NameFromField(field);
            int fieldNum = m_orderInfoDict.Count + 1;
            var fieldInfo = new ScanHdrFieldInfo(fieldNum, name, field, valType);
            m_orderInfoDict.Add(fieldNum, fieldInfo);
            m_fieldInfoDict.Add(field, fieldInfo);
        }

        /// <summary>
        /// Numbers one simple-typed element according to its parent. Only the X-specific parent
        /// passes the flag that turns ByteCount into XSpecificByteCount. Under any other parent, a
        /// null parent included, elements named Padding or PadBytes are skipped and take no number,
        /// so the numbers after them stay contiguous; inside the three named sections Padding is
        /// numbered like any other field.
        /// </summary>
        protected override void ReadSchemaSimpleType(string parentString, XmlSchemaElement element) {
            if (parentString == "SpectrumParamsType") {
                AddField(++m_fieldCount, element.Name, element.ElementSchemaType.TypeCode);
            }
            else if (parentString == "DataDependentScanParamType") {
                AddField(++m_fieldCount, element.Name, element.ElementSchemaType.TypeCode);
            }
            else if (parentString == "XSpecificParamType") {
                AddField(++m_fieldCount, element.Name, element.ElementSchemaType.TypeCode, true);
            }
            else {
                if (element.Name != "Padding" && element.Name != "PadBytes")
                    AddField(++m_fieldCount, element.Name, element.ElementSchemaType.TypeCode);
            }
        }

        /// <summary>
        /// Version 1 rules: fixed positions and exact types for the core record and spectrum
        /// fields, pairing rules for a few optional fields, then a pass over every numbered field
        /// that rejects what version 1 does not allow and checks the types of optional fields.
        /// </summary>
        void ValidateV1SchemaValues() {
            string vers = string.Format("({0}.{1})", m_schemaVersion, m_schemaSubVersion);
            // Because this is a false constant, every Unknown* field is rejected in version 1.
            const bool haveCF3000Files = false; 

            IMsScanSchemaReader self = this;
            // The record marker must exist and be number 1, which needs ScanRecordType to be the
            // first complex type defined; every fixed position below counts from it.
            if (!self.ContainsKey(MsScanHdrField.ScanRecordStart) || self.FieldNumber(MsScanHdrField.ScanRecordStart) != 1) {
                throw new Exception("Did not find ScanRecordStart");
            }

            // IndexOf gives -1 for a section that is never referenced. A data-dependent section,
            // if referenced, must be the first section reference, and X-specific must not come
            // before spectrum params. Examples: [DdParams, SpectrumParams, XSpecific] passes;
            // [SpectrumParams, DdParams] fails because ddParamPos is 1; [XSpecific,
            // SpectrumParams] fails the second test with 0 < 1.
            int ddParamPos = m_complexTypeOrder.IndexOf(MsScanHdrField.DdParamsStart);
            int sParamPos = m_complexTypeOrder.IndexOf(MsScanHdrField.SpectrumParamsStart);
            int xSpecificPos = m_complexTypeOrder.IndexOf(MsScanHdrField.XSpecificStart);
            if (ddParamPos > 0 ||
                sParamPos >= 0 && sParamPos < ddParamPos ||
                xSpecificPos >= 0 && xSpecificPos < ddParamPos) {
                throw new Exception(
                    "DataDependentScanParamType must come before SpectrumParamValues or XSpecificParamType");
            }
            if (xSpecificPos >= 0 && xSpecificPos < sParamPos) {
                throw new Exception("SpectrumParamValues must come before XSpecificParamType");
            }

            // Position 1 is the record marker, so the nine core fields must be numbers 2 to 10, in
            // exactly this order and with exactly these types.
            const int fileHeaderPos = 1;
            int basicFilePos = fileHeaderPos;

            // we show field to always be present
            ValidateField(1, MsScanHdrField.ScanId, basicFilePos + 1, DataFileValueDataType.Int32);
            ValidateField(1, MsScanHdrField.ScanMethodNumber, basicFilePos + 2, DataFileValueDataType.Int32);
            ValidateField(1, MsScanHdrField.TimeSegmentId, basicFilePos + 3, DataFileValueDataType.Int32);
            ValidateField(1, MsScanHdrField.ScanTime, basicFilePos + 4, DataFileValueDataType.Float64);
            ValidateField(1, MsScanHdrField.MsLevel, basicFilePos + 5, DataFileValueDataType.Int32);
            ValidateField(1, MsScanHdrField.ScanType, basicFilePos + 6, DataFileValueDataType.Int32);
            ValidateField(1, MsScanHdrField.Tic, basicFilePos + 7, DataFileValueDataType.Float64);
            ValidateField(1, MsScanHdrField.BasePeakMz, basicFilePos + 8, DataFileValueDataType.Float64);
            ValidateField(1, MsScanHdrField.BasePeakValue, basicFilePos + 9, DataFileValueDataType.Float64);

            // while it is optional to include these fields, the type is index on 
            // their presence
           if (self.ContainsKey(MsScanHdrField.MassCalOffset)) {
                // Optional, but when present either integer width is accepted; its position is not
                // checked.
                DataFileValueDataType dataType = self.FieldValueType(MsScanHdrField.MassCalOffset);
                if (dataType != DataFileValueDataType.Int32 && dataType != DataFileValueDataType.Int64) {
                    throw new Exception(string.Format(
                        "MSScan.xsd {0} requires {1} to be of type xs:int or xs:long",
                        vers, NameFromField(MsScanHdrField.MassCalOffset)));
                }
            }

            if (self.ContainsKey(MsScanHdrField.ActualsOffset)) {
                DataFileValueDataType dataType = self.FieldValueType(MsScanHdrField.ActualsOffset);
                if (dataType != DataFileValueDataType.Int32 && dataType != DataFileValueDataType.Int64) {
                    throw new Exception(string.Format(
                        "MSScan.xsd {0} requires {1} to be of type xs:int or xs:long",
                        vers, NameFromField(MsScanHdrField.ActualsOffset)));
                }
            }

            //optional fields (if the DDScanID is there then the DDMzOfInterest must be also)
            if (self.ContainsKey(MsScanHdrField.DdParamsStart) && self.ContainsKey(MsScanHdrField.DdScanId1)) {
                // Checked only when the data-dependent section type was defined and DdScanId1 was
                // read. The m/z field must then exist and carry the number right after it; for
                // example, DdScanId1 as 22 requires DDMzOfInterest as 23.
                if (!self.ContainsKey(MsScanHdrField.DDMzOfInterest)) {
                    throw new Exception(string.Format(
                        "MSScan.xsd {0} requires {1} to be present if {2} is",
                        vers,  NameFromField(MsScanHdrField.DDMzOfInterest),
                        NameFromField(MsScanHdrField.DdScanId1)));
                }
                if (self.FieldNumber(MsScanHdrField.DdScanId1) != self.FieldNumber(MsScanHdrField.DDMzOfInterest) - 1) {
                    throw new Exception(string.Format(
                        "MSScan.xsd {0} requires {1} to follow {2}",
                        vers, NameFromField(MsScanHdrField.DDMzOfInterest),
                        NameFromField(MsScanHdrField.DdScanId1)));
                }
            }

            // SpectrumParamsStart
            if (!self.ContainsKey(MsScanHdrField.SpectrumParamsStart)) {
                throw new Exception(string.Format("MSScan.xsd {0} requires {1}",
                    vers, NameFromField(MsScanHdrField.SpectrumParamsStart)));
            }
            // Spectrum fields are placed relative to their marker: if SpectrumParamsStart is
            // number 11, SpectrumFormatID through PointCount must be 12 to 15. The pre-increment
            // moves basicFilePos one step per call.
            basicFilePos = self.FieldNumber(MsScanHdrField.SpectrumParamsStart);
            ValidateField(1, MsScanHdrField.SpectrumFormatID, ++basicFilePos, DataFileValueDataType.Int32);
            ValidateField(1, MsScanHdrField.SpectrumOffset, ++basicFilePos, DataFileValueDataType.Int64);
            ValidateField(1, MsScanHdrField.ByteCount, ++basicFilePos, DataFileValueDataType.Int32);
            ValidateField(1, MsScanHdrField.PointCount, ++basicFilePos, DataFileValueDataType.Int32);

            // When present, ActualsOffset must be directly followed by NumActualsPerScan as
            // xs:int; the position of ActualsOffset itself is not fixed.
            if (self.ContainsKey(MsScanHdrField.ActualsOffset)) {
                basicFilePos = self.FieldNumber(MsScanHdrField.ActualsOffset);
                ValidateField(1, MsScanHdrField.NumActualsPerScan, ++basicFilePos, DataFileValueDataType.Int32);
            }

            // X-specific fields 
            if (self.ContainsKey(MsScanHdrField.XSpecificStart)) {
                // The X-specific marker is optional, but once it is defined, Offset and ByteCount
                // must be its first two fields, as xs:long and xs:int.
                basicFilePos = self.FieldNumber(MsScanHdrField.XSpecificStart);
                ValidateField(1, MsScanHdrField.XSpecificOffset, ++basicFilePos, DataFileValueDataType.Int64);
                ValidateField(1, MsScanHdrField.XSpecificByteCount, ++basicFilePos, DataFileValueDataType.Int32);
            }

            // Make sure we didn't include any unanticipated fields
            for (int i = 1; i <= self.Count; ++i) {
                // Field and FieldValueType throw KeyNotFoundException if the numbers are not
                // contiguous from 1, and ValidateSchema reports that as a failure. Each numbered
                // field, repeats included, goes through one case below.
                var fld = self.Field(i);
                DataFileValueDataType type = self.FieldValueType(fld);

                switch (fld) {
                    case MsScanHdrField.ScanRecordStart:
                    case MsScanHdrField.SpectrumParamsStart:
                    case MsScanHdrField.DdParamsStart:
                    case MsScanHdrField.XSpecificStart:
                    case MsScanHdrField.ActualsOffset:
                    case MsScanHdrField.BasePeakMz:
                    case MsScanHdrField.BasePeakValue:
                    case MsScanHdrField.ByteCount:
                    case MsScanHdrField.MassCalOffset:
                    case MsScanHdrField.MsLevel:
                    case MsScanHdrField.NumActualsPerScan:
                    case MsScanHdrField.Padding:
                    case MsScanHdrField.PointCount:
                    case MsScanHdrField.ScanId:
                    case MsScanHdrField.ScanMethodNumber:
                    case MsScanHdrField.ScanTime:
                    case MsScanHdrField.ScanType:
                    case MsScanHdrField.SpectrumFormatID:
                    case MsScanHdrField.SpectrumOffset:
                    case MsScanHdrField.Tic:
                    case MsScanHdrField.TimeSegmentId:
                    case MsScanHdrField.XSpecificOffset:
                    case MsScanHdrField.XSpecificByteCount: 
                        break; // fields we always have or don't care

                    // v3000 fields that we don't have
                    case MsScanHdrField.BaseAbund:
                    // Any of these makes version 1 fail, whatever its type.
                    case MsScanHdrField.BaseMsBin:
                    case MsScanHdrField.CompensationField:
                    case MsScanHdrField.DdScanId2:
                    case MsScanHdrField.DdScanId3:
                    case MsScanHdrField.DetectorGain:
                    case MsScanHdrField.DispersionField:
                    case MsScanHdrField.DriftBin:
                    case MsScanHdrField.DwellTime:
                    case MsScanHdrField.FirstNonzeroMsBin:
                    case MsScanHdrField.FrameId:
                    case MsScanHdrField.LastNonzeroMsBin:
                    case MsScanHdrField.MsPeakByteCount:
                    case MsScanHdrField.MsPeakOffset:
                    case MsScanHdrField.MsPeakPointCount:
                    case MsScanHdrField.MsPeakSpecFmtId:
                    case MsScanHdrField.MsPeakMaxX:
                    case MsScanHdrField.MsPeakMinX:
                    case MsScanHdrField.MsProfByteCount:
                    case MsScanHdrField.MsProfOffset:
                    case MsScanHdrField.MsProfPointCount:
                    case MsScanHdrField.MsProfNzPointCount:
                    case MsScanHdrField.MsProfFullByteCount:
                    case MsScanHdrField.MsProfSpecFmtId:
                    case MsScanHdrField.MzIsolationWidth:
                    case MsScanHdrField.QuadDetectorGain:
                    case MsScanHdrField.QuadEMV:
                    case MsScanHdrField.TfsBasePeakAbund:
                    case MsScanHdrField.TfsBasePeakMz:
                        throw new Exception(string.Format("MSScan.xsd {0} does not support {1}", vers, NameFromField(fld)));

                    case MsScanHdrField.UnknownByte:
                    case MsScanHdrField.UnknownShort:
                    case MsScanHdrField.UnknownInt:
                    case MsScanHdrField.UnknownLong:
                    case MsScanHdrField.UnknownFloat:
                    case MsScanHdrField.UnknownDouble:
                        if (!haveCF3000Files) {
                            throw new Exception(string.Format("MSScan.xsd {0} does not support {1}", vers, NameFromField(fld)));
                        }
                        break;

                    case MsScanHdrField.ChargeState:
                    case MsScanHdrField.CycleNumber:
                    case MsScanHdrField.DdScanId1:
                    case MsScanHdrField.DefaultCalId:
                    case MsScanHdrField.FragmentationMode:
                    case MsScanHdrField.IonMode:
                    case MsScanHdrField.IonPolarity:
                    case MsScanHdrField.OneDataRangeDeltaYOffset:
                    case MsScanHdrField.Status:
                    case MsScanHdrField.UncompressedByteCount:
                        // These optional integer fields must be xs:int; their positions are free.
                        if (type != DataFileValueDataType.Int32) {
                            throw new Exception(string.Format("MSScan.xsd {0} requires {1} to be of type xs:int",
                                vers, NameFromField(fld)));
                        }
                        break;

                    // Booleans arrive as Byte from TypeFromXmlType, so xs:boolean and xs:int both
                    // pass, and the stored type is then rewritten to Int32. Example: an xs:boolean
                    // IsFragmentorDynamic goes in as Byte, and FieldValueType reports Int32 after
                    // validation.
                    case MsScanHdrField.IsCollisionEnergyDynamic:
                    case MsScanHdrField.IsFragmentorDynamic:
                        if (type != DataFileValueDataType.Int32 && type != DataFileValueDataType.Byte) {
                            throw new Exception(string.Format(
                                "MSScan.xsd {0} expects {1} to be of type xs:int or xs:boolean",
                                vers, NameFromField(fld)));
                        }
                        m_fieldInfoDict[fld].FieldValueType = DataFileValueDataType.Int32; // in file, we write as int
                        break;

                    // xs:float and xs:double both pass, and the stored type becomes Float32 either
                    // way, so FieldValueType reports Float32 for an xs:double entry after
                    // validation.
                    case MsScanHdrField.ChromScaleFactor:
                        if (type != DataFileValueDataType.Float64 && type != DataFileValueDataType.Float32) {
                            throw new Exception(string.Format(
                                "MSScan.xsd {0} expects {1} to be of type xs:single",
                                vers, NameFromField(fld)));
                        }
                        m_fieldInfoDict[fld].FieldValueType = DataFileValueDataType.Float32; // in file, we write as single
                        break;

                    case MsScanHdrField.AbundanceLimit:
                    case MsScanHdrField.CollisionEnergy:
                    case MsScanHdrField.DDMzOfInterest:
                    case MsScanHdrField.Fragmentor:
                    case MsScanHdrField.MaxX:
                    case MsScanHdrField.MaxY:
                    case MsScanHdrField.MeasuredMassRangeMin:
                    case MsScanHdrField.MeasuredMassRangeMax:
                    case MsScanHdrField.MeasuredNoise:
                    case MsScanHdrField.MinX:
                    case MsScanHdrField.MinY:
                    case MsScanHdrField.MzOfInterest:
                    case MsScanHdrField.Threshold:
                    case MsScanHdrField.XSamplingPeriod:
                        // These must be exactly xs:double; xs:float fails.
                        if (type != DataFileValueDataType.Float64) {
                            throw new Exception(string.Format("MSScan.xsd {0} requires {1} to be of type xs:double",
                                vers, NameFromField(fld)));
                        }
                        break;

                    default:
                        // Any remaining value passes only if BaseUtilities.IsScanHdrFieldToIgnore
                        // accepts it; otherwise validation fails with a generic message.
                        if (!BaseUtilities.IsScanHdrFieldToIgnore(fld)) {
                            throw new Exception("Unexpected MsScanHdrField value");
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Version 2 rules: the same marker and section-order checks as version 1, and the same
        /// nine core positions but with MsLevel narrowed to xs:short. Spectrum fields are placed as
        /// before, with SpectrumFormatID as xs:short. Optional fields are checked for presence and
        /// pairing but not position, and several accept either of two widths.
        /// </summary>
        void ValidateV2SchemaValues() {
            string vers = string.Format("({0}.{1})", m_schemaVersion, m_schemaSubVersion);
            // A minor version of 1 or more allows QuadDetectorGain, QuadEMV and unknown-typed
            // fields; 2.0 rejects them.
            bool haveCF3000XSDExtensions = (m_schemaSubVersion >= 1); 

            IMsScanSchemaReader self = this;
            if (!self.ContainsKey(MsScanHdrField.ScanRecordStart) || self.FieldNumber(MsScanHdrField.ScanRecordStart) != 1) {
                throw new Exception("Did not find ScanRecordStart");
            }

            // Same section-order rule as version 1: a data-dependent reference must be the first
            // section reference, and X-specific must not precede spectrum params.
            int ddParamPos = m_complexTypeOrder.IndexOf(MsScanHdrField.DdParamsStart);
            int sParamPos = m_complexTypeOrder.IndexOf(MsScanHdrField.SpectrumParamsStart);
            int xSpecificPos = m_complexTypeOrder.IndexOf(MsScanHdrField.XSpecificStart);
            if (ddParamPos > 0 || 
                sParamPos >= 0 && sParamPos < ddParamPos ||
                xSpecificPos >= 0 && xSpecificPos < ddParamPos) {
                throw new Exception("DataDependentScanParamType must come before SpectrumParamValues or XSpecificParamType");
            }
            if (xSpecificPos >= 0 && xSpecificPos < sParamPos) {
                throw new Exception("SpectrumParamValues must come before XSpecificParamType");
            }

            const int fileHeaderPos = 1;
            int basicFilePos = fileHeaderPos;

            // we show field to always be present
            ValidateField(2, MsScanHdrField.ScanId, basicFilePos + 1, DataFileValueDataType.Int32);
            ValidateField(2, MsScanHdrField.ScanMethodNumber, basicFilePos + 2, DataFileValueDataType.Int32);
            ValidateField(2, MsScanHdrField.TimeSegmentId, basicFilePos + 3, DataFileValueDataType.Int32);
            ValidateField(2, MsScanHdrField.ScanTime, basicFilePos + 4, DataFileValueDataType.Float64);
            // Narrower than version 1, which requires xs:int here.
            ValidateField(2, MsScanHdrField.MsLevel, basicFilePos + 5, DataFileValueDataType.Int16);
            ValidateField(2, MsScanHdrField.ScanType, basicFilePos + 6, DataFileValueDataType.Int32);
            ValidateField(2, MsScanHdrField.Tic, basicFilePos + 7, DataFileValueDataType.Float64);
            ValidateField(2, MsScanHdrField.BasePeakMz, basicFilePos + 8, DataFileValueDataType.Float64);
            ValidateField(2, MsScanHdrField.BasePeakValue, basicFilePos + 9, DataFileValueDataType.Float64);

            //optional fields (if the DDScanID is there then the DDMzOfInterest must be also)
            if (self.ContainsKey(MsScanHdrField.DdParamsStart)) {
                // Data-dependent scan IDs must be filled from the first without gaps: 1, then 1
                // and 2, then 1 to 3. Example: DdScanId1 and DdScanId3 without DdScanId2 fail.
                // DDMzOfInterest, required beside DdScanId1 in version 1, is refused here. Both
                // checks apply only when the data-dependent section type is defined.
                bool hasScanId1 = self.ContainsKey(MsScanHdrField.DdScanId1);
                bool hasScanId2 = self.ContainsKey(MsScanHdrField.DdScanId2);
                bool hasScanId3 = self.ContainsKey(MsScanHdrField.DdScanId3);
                // require that if ddScanId<n> is present then ddScanId<n-1> must be present
                if (hasScanId3 && (!hasScanId2 || !hasScanId1) || hasScanId2 && !hasScanId1) {
                    throw new Exception("Inclusion of DDScanId<n> requires an entry DDScanId<n-1>");
                }
                if (self.ContainsKey(MsScanHdrField.DDMzOfInterest)) {
                    throw new Exception(string.Format("MSScan.xls {0} does not support the element '{1}'", vers, NameFromField(MsScanHdrField.DDMzOfInterest)));
                }
            }

            // SpectrumParamsStart
            if (!self.ContainsKey(MsScanHdrField.SpectrumParamsStart)) {
                throw new Exception(string.Format("MSScan.xsd {0} requires element '{1}'", vers, NameFromField(MsScanHdrField.SpectrumParamsStart)));
            }
            // As in version 1, the four spectrum fields must directly follow their marker, so
            // marker 11 means 12 to 15; SpectrumFormatID must be xs:short here, where version 1
            // requires xs:int.
            basicFilePos = self.FieldNumber(MsScanHdrField.SpectrumParamsStart);
            ValidateField(2, MsScanHdrField.SpectrumFormatID, ++basicFilePos, DataFileValueDataType.Int16);
            ValidateField(2, MsScanHdrField.SpectrumOffset, ++basicFilePos, DataFileValueDataType.Int64);
            ValidateField(2, MsScanHdrField.ByteCount, ++basicFilePos, DataFileValueDataType.Int32);
            ValidateField(2, MsScanHdrField.PointCount, ++basicFilePos, DataFileValueDataType.Int32);
            // MinX and MaxX must be present; their xs:double type is checked in the loop below,
            // and their positions are not checked.
            if (!self.ContainsKey(MsScanHdrField.MinX)) {
                throw new Exception(string.Format("MSScan.xls {0}: element '{1}' is required", vers, NameFromField(MsScanHdrField.MinX)));
            }
            if (!self.ContainsKey(MsScanHdrField.MaxX)) {
                throw new Exception(string.Format("MSScan.xls {0}: element '{1}' is required", vers, NameFromField(MsScanHdrField.MaxX)));
            }

            // NumActualsPerScan only has to exist when ActualsOffset does; neither position is
            // checked, and both types are checked in the loop.
            if (self.ContainsKey(MsScanHdrField.ActualsOffset) && !self.ContainsKey(MsScanHdrField.NumActualsPerScan)) {
                throw new Exception(string.Format("MSScan.xls {0}: element '{1}' is required if '{2}' is present",
                    vers, NameFromField(MsScanHdrField.NumActualsPerScan), NameFromField(MsScanHdrField.ActualsOffset)));
            }

            // X-specific fields
            if (self.ContainsKey(MsScanHdrField.XSpecificStart)) {
                // The X-specific Offset and ByteCount must exist once the section type is defined;
                // their types, xs:long and xs:int, are checked in the loop.
                if (!self.ContainsKey(MsScanHdrField.XSpecificOffset)) {
                    throw new Exception(string.Format("MSScan.xls {0}: element '{1}' is required if '{2}' is used", vers, NameFromField(MsScanHdrField.XSpecificOffset), "XSpecificParamType"));
                }
                if (!self.ContainsKey(MsScanHdrField.XSpecificByteCount)) {
                    throw new Exception(string.Format("MSScan.xls {0}: element '{1}' is required if '{2}' is used", vers,NameFromField(MsScanHdrField.XSpecificByteCount), "XSpecificParamType"));
                }
            }

            // Make sure we didn't include any unanticipated fields
            for (int i = 1; i <= self.Count; ++i) {
                // As in version 1, a gap in the numbering throws KeyNotFoundException here, which
                // ValidateSchema reports as a failure.
                var fld = self.Field(i);
                DataFileValueDataType type = self.FieldValueType(fld);

                switch (fld) {
                    case MsScanHdrField.ScanRecordStart:
                    case MsScanHdrField.SpectrumParamsStart:
                    case MsScanHdrField.DdParamsStart:
                    case MsScanHdrField.XSpecificStart:
                    case MsScanHdrField.BasePeakMz:
                    case MsScanHdrField.BasePeakValue:
                    case MsScanHdrField.ByteCount:
                    case MsScanHdrField.MsLevel:
                    case MsScanHdrField.Padding: 
                    case MsScanHdrField.PointCount:
                    case MsScanHdrField.ScanId:
                    case MsScanHdrField.ScanMethodNumber:
                    case MsScanHdrField.ScanTime:
                    case MsScanHdrField.ScanType:
                    case MsScanHdrField.SpectrumFormatID:
                    case MsScanHdrField.SpectrumOffset:
                    case MsScanHdrField.Tic:
                    case MsScanHdrField.TimeSegmentId:
                        break; // fields we always have or don't care

                    // v3000 fields that we don't have
                    case MsScanHdrField.BaseAbund:
                    case MsScanHdrField.BaseMsBin:
                    case MsScanHdrField.DetectorGain:
                    case MsScanHdrField.DriftBin:
                    case MsScanHdrField.FirstNonzeroMsBin:
                    case MsScanHdrField.FrameId:
                    case MsScanHdrField.LastNonzeroMsBin:
                    case MsScanHdrField.MsPeakByteCount:
                    case MsScanHdrField.MsPeakOffset:
                    case MsScanHdrField.MsPeakPointCount:
                    case MsScanHdrField.MsPeakSpecFmtId:
                    case MsScanHdrField.MsPeakMaxX:
                    case MsScanHdrField.MsPeakMinX:
                    case MsScanHdrField.MsProfByteCount:
                    case MsScanHdrField.MsProfOffset:
                    case MsScanHdrField.MsProfPointCount:
                    case MsScanHdrField.MsProfNzPointCount:
                    case MsScanHdrField.MsProfFullByteCount:
                    case MsScanHdrField.MsProfSpecFmtId:
                    case MsScanHdrField.TfsBasePeakAbund:
                    case MsScanHdrField.TfsBasePeakMz:
                        throw new Exception(string.Format("MSScan.xsd {0} does not support {1}", vers, NameFromField(fld)));

                    // Allowed only from minor version 1, and then only as xs:double.
                    case MsScanHdrField.QuadDetectorGain:
                    case MsScanHdrField.QuadEMV:
                        if (!haveCF3000XSDExtensions) throw new Exception(string.Format("MSScan.xsd {0} does not support {1}", vers, NameFromField(fld)));
                        if (type != DataFileValueDataType.Float64) {
                            throw new Exception(string.Format("MSScan.xsd {0} requires {1} to be of type xs:double", vers, NameFromField(fld)));
                        }
                        break;

                    case MsScanHdrField.UnknownByte:
                    case MsScanHdrField.UnknownShort:
                    case MsScanHdrField.UnknownInt:
                    case MsScanHdrField.UnknownLong:
                    case MsScanHdrField.UnknownFloat:
                    case MsScanHdrField.UnknownDouble:
                        if (!haveCF3000XSDExtensions) throw new Exception(string.Format("MSScan.xsd {0} does not support {1}", vers, NameFromField(fld)));
                        break;

                   case MsScanHdrField.ChargeState:
                    case MsScanHdrField.DefaultCalId:
                    case MsScanHdrField.FragmentationMode:
                    case MsScanHdrField.IonPolarity:
                    case MsScanHdrField.IsCollisionEnergyDynamic:
                    case MsScanHdrField.IsFragmentorDynamic:
                    case MsScanHdrField.NumActualsPerScan:
                        // Either integer width passes, and the stored type is left unchanged, so
                        // an IsCollisionEnergyDynamic declared as xs:boolean arrives as Byte and
                        // fails here, unlike in version 1.
                        if (type != DataFileValueDataType.Int16 && type != DataFileValueDataType.Int32) {
                            throw new Exception(string.Format("MSScan.xsd {0} requires {1} to be of type xs:short or xs:int (xs:int preferred)", vers, NameFromField(fld)));
                        }
                        break;

                    case MsScanHdrField.CycleNumber:
                    case MsScanHdrField.DdScanId1:
                    case MsScanHdrField.DdScanId2:
                    case MsScanHdrField.DdScanId3:
                    case MsScanHdrField.DwellTime:
                    case MsScanHdrField.IonMode:
                    case MsScanHdrField.OneDataRangeDeltaYOffset:
                    case MsScanHdrField.Status:
                    case MsScanHdrField.UncompressedByteCount:
                    case MsScanHdrField.XSpecificByteCount:
                        if (type != DataFileValueDataType.Int32) {
                            throw new Exception(string.Format("MSScan.xsd {0} requires {1} to be of type xs:int", vers, NameFromField(fld)));
                        }
                        break;

                    // Offsets must be xs:long in version 2, while version 1 also takes xs:int for
                    // ActualsOffset and MassCalOffset.
                    case MsScanHdrField.ActualsOffset:
                    case MsScanHdrField.MassCalOffset:
                    case MsScanHdrField.XSpecificOffset:
                        if (type != DataFileValueDataType.Int64) {
                            throw new Exception(string.Format("MSScan.xsd {0} requires {1} to be of type xs:long", vers, NameFromField(fld)));
                        }
                        break;

                    case MsScanHdrField.CollisionEnergy:
                    case MsScanHdrField.Fragmentor:
                        if (type != DataFileValueDataType.Float32 && type != DataFileValueDataType.Float64) {
                            throw new Exception(string.Format("MSScan.xsd {0} requires {1} to be of type xs:float or xs:double (xs:double preferred)", vers, NameFromField(fld)));
                        }
                        break;

                    // These must be xs:float; a ChromScaleFactor declared as xs:double, which
                    // version 1 accepts, fails here.
                    case MsScanHdrField.CompensationField:
                    case MsScanHdrField.ChromScaleFactor:
                    case MsScanHdrField.DispersionField:
                    case MsScanHdrField.MzIsolationWidth:
                        if (type != DataFileValueDataType.Float32) {
                            throw new Exception(string.Format("MSScan.xsd {0} requires {1} to be of type xs:float", vers, NameFromField(fld)));
                        }
                        break;

                    case MsScanHdrField.AbundanceLimit:
                    case MsScanHdrField.DDMzOfInterest:
                    case MsScanHdrField.MaxX:
                    case MsScanHdrField.MaxY:
                    case MsScanHdrField.MeasuredMassRangeMin:
                    case MsScanHdrField.MeasuredMassRangeMax:
                    case MsScanHdrField.MeasuredNoise:
                    case MsScanHdrField.MinX:
                    case MsScanHdrField.MinY:
                    case MsScanHdrField.MzOfInterest:
                    case MsScanHdrField.Threshold:
                    case MsScanHdrField.XSamplingPeriod:
                        if (type != DataFileValueDataType.Float64) {
                            throw new Exception(string.Format("MSScan.xsd {0} requires {1} to be of type xs:double", vers, NameFromField(fld)));
                        }
                        break;

                    default:
                        if (!BaseUtilities.IsScanHdrFieldToIgnore(fld)) {
                            throw new Exception("Unexpected MsScanHdrField value");
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Version 3 rules: a flat record with no sections. ScanRecordStart must still be number 1,
        /// none of the three section types may be defined, fields are checked only for presence and
        /// exact type, not position, and the final pass rejects anything not allowed.
        /// </summary>
        void ValidateV3SchemaValues() {
            string vers = string.Format("({0}.{1})", m_schemaVersion, m_schemaSubVersion);
            bool haveCF3000XSDExtensions = (m_schemaSubVersion >= 1);

            IMsScanSchemaReader self = this;
            if (!self.ContainsKey(MsScanHdrField.ScanRecordStart) || self.FieldNumber(MsScanHdrField.ScanRecordStart) != 1) {
                throw new Exception("Did not find ScanRecordStart");
            }

            // ContainsKey sees these markers only if the type was defined in the schema; a
            // reference to the type only adds to m_complexTypeOrder and adds no key.
            if (self.ContainsKey(MsScanHdrField.DdParamsStart)) {
                throw new Exception(string.Format("MSScan.xls {0} does not support {1}", vers, NameFromField(MsScanHdrField.DdParamsStart)));
            }
            if (self.ContainsKey(MsScanHdrField.SpectrumParamsStart)) {
                throw new Exception(string.Format("MSScan.xls {0} does not support {1}", vers, NameFromField(MsScanHdrField.SpectrumParamsStart)));
            }
            if (self.ContainsKey(MsScanHdrField.XSpecificStart)) {
                throw new Exception(string.Format("MSScan.xls {0} does not support {1}", vers, NameFromField(MsScanHdrField.XSpecificStart)));
            }

            // The bool argument selects the overload that checks presence and type but not
            // position; true means the field must be there, false means it is type-checked only if
            // present.
            ValidateField(3, MsScanHdrField.BaseAbund, true, DataFileValueDataType.Int32);
            ValidateField(3, MsScanHdrField.BaseMsBin, true, DataFileValueDataType.Int32);
            ValidateField(3, MsScanHdrField.DriftBin, true, DataFileValueDataType.Int16);
            ValidateField(3, MsScanHdrField.FirstNonzeroMsBin, false, DataFileValueDataType.Int32);
            ValidateField(3, MsScanHdrField.FrameId, true, DataFileValueDataType.Int16);
            ValidateField(3, MsScanHdrField.LastNonzeroMsBin, false, DataFileValueDataType.Int32);
            ValidateField(3, MsScanHdrField.MsPeakSpecFmtId, true, DataFileValueDataType.Int16);
            ValidateField(3, MsScanHdrField.MsProfByteCount, true, DataFileValueDataType.Int32);
            ValidateField(3, MsScanHdrField.MsProfFullByteCount, true, DataFileValueDataType.Int32);
            ValidateField(3, MsScanHdrField.MsProfOffset, true, DataFileValueDataType.Int64);
            ValidateField(3, MsScanHdrField.MsProfPointCount, true, DataFileValueDataType.Int32);
            // MsProfNzPointCount is required from minor version 1 on; below that, the loop rejects
            // it.
            if (m_schemaSubVersion >= 1)
                ValidateField(3, MsScanHdrField.MsProfNzPointCount, true, DataFileValueDataType.Int32);
            ValidateField(3, MsScanHdrField.MsProfSpecFmtId, true, DataFileValueDataType.Int16);
            ValidateField(3, MsScanHdrField.ScanId, true, DataFileValueDataType.Int32);
            ValidateField(3, MsScanHdrField.Tic, true, DataFileValueDataType.Float64);
            ValidateField(3, MsScanHdrField.TfsBasePeakAbund, true, DataFileValueDataType.Float64);
            ValidateField(3, MsScanHdrField.TfsBasePeakMz, true, DataFileValueDataType.Float64);
            ValidateField(3, MsScanHdrField.DetectorGain, false, DataFileValueDataType.Int16);
            ValidateField(3, MsScanHdrField.MsPeakByteCount, false, DataFileValueDataType.Int32);
            ValidateField(3, MsScanHdrField.MsPeakOffset, false, DataFileValueDataType.Int64);
            ValidateField(3, MsScanHdrField.MsPeakPointCount, false, DataFileValueDataType.Int32);
            ValidateField(3, MsScanHdrField.MsPeakMaxX, false, DataFileValueDataType.Float64);
            ValidateField(3, MsScanHdrField.MsPeakMinX, false, DataFileValueDataType.Float64);
            // From minor version 1 the Unknown* values are allowed; the lookup by value sees only
            // the first field of each kind.
            if (haveCF3000XSDExtensions) {
                ValidateField(3, MsScanHdrField.UnknownByte, false, DataFileValueDataType.Byte);
                ValidateField(3, MsScanHdrField.UnknownDouble, false, DataFileValueDataType.Float64);
                ValidateField(3, MsScanHdrField.UnknownFloat, false, DataFileValueDataType.Float32);
                ValidateField(3, MsScanHdrField.UnknownInt, false, DataFileValueDataType.Int32);
                ValidateField(3, MsScanHdrField.UnknownLong, false, DataFileValueDataType.Int64);
                ValidateField(3, MsScanHdrField.UnknownShort, false, DataFileValueDataType.Int16);
            }

            // Make sure we didn't include any unanticipated fields
            for (int i = 1; i <= self.Count; ++i) {
                var fld = self.Field(i);
                // Listed fields pass, as do the nonzero-count and unknown fields when the minor
                // version allows them; anything else passes only if
                // BaseUtilities.IsScanHdrFieldToIgnore accepts it.
                switch (fld) {
                    case MsScanHdrField.ScanRecordStart:
                    case MsScanHdrField.BaseAbund:
                    case MsScanHdrField.BaseMsBin:
                    case MsScanHdrField.DetectorGain:
                    case MsScanHdrField.DriftBin:
                    case MsScanHdrField.FirstNonzeroMsBin:
                    case MsScanHdrField.FrameId:
                    case MsScanHdrField.LastNonzeroMsBin:
                    case MsScanHdrField.MsPeakByteCount:
                    case MsScanHdrField.MsPeakOffset:
                    case MsScanHdrField.MsPeakPointCount:
                    case MsScanHdrField.MsPeakSpecFmtId:
                    case MsScanHdrField.MsPeakMaxX:
                    case MsScanHdrField.MsPeakMinX:
                    case MsScanHdrField.MsProfByteCount:
                    case MsScanHdrField.MsProfOffset:
                    case MsScanHdrField.MsProfPointCount:
                    case MsScanHdrField.MsProfFullByteCount:
                    case MsScanHdrField.MsProfSpecFmtId:
                    case MsScanHdrField.ScanId:
                    case MsScanHdrField.Tic:
                    case MsScanHdrField.TfsBasePeakAbund:
                    case MsScanHdrField.TfsBasePeakMz:
                        break; // fields we always have or don't care

                    case MsScanHdrField.MsProfNzPointCount:
                        if (m_schemaSubVersion < 1) {
                            throw new Exception(string.Format("MSScan.xsd {0} does not support {1}", vers, NameFromField(fld)));
                        }
                        break;

                    case MsScanHdrField.UnknownByte:
                    case MsScanHdrField.UnknownShort:
                    case MsScanHdrField.UnknownInt:
                    case MsScanHdrField.UnknownLong:
                    case MsScanHdrField.UnknownFloat:
                    case MsScanHdrField.UnknownDouble:
                        if (!haveCF3000XSDExtensions) {
                            throw new Exception(string.Format("MSScan.xsd {0} does not support {1}", vers, NameFromField(fld)));
                        }
                        break;

                    default:
                        if (!BaseUtilities.IsScanHdrFieldToIgnore(fld)) {
                            throw new Exception(string.Format("MSScan.xsd {0} does not support {1}", vers, NameFromField(fld)));
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Positional check used by versions 1 and 2: the field must exist, carry exactly the given
        /// number and have exactly the given type, tested in that order so the message names the
        /// first rule broken. Example: ScanTime declared as xs:float at number 5 passes the first
        /// two tests and fails the type test.
        /// </summary>
        void ValidateField(int version, MsScanHdrField expField, int expOrder, DataFileValueDataType expType) {
            IMsScanSchemaReader self = this;
            if (!self.ContainsKey(expField)) {
                throw new Exception(string.Format("MSScan.xsd (v{0}) does not include the required field element '{1}'",
                    version, NameFromField(expField)));
            }
            if (self.FieldNumber(expField) != expOrder) {
                throw new Exception(string.Format("MSScan.xsd (v{0}) requires {1} to be field number {2}",
                    version, NameFromField(expField), expOrder));
            }
            if (self.FieldValueType(expField) != expType) {
                throw new Exception(string.Format("MSScan.xsd (v{0}) requires {1} to be of type {2}",
                    version, NameFromField(expField), XmlTypeStr(expType)));
            }
        }

        /// <summary>
        /// Presence-and-type check used by version 3: a present field must have exactly the given
        /// type whether or not it is required, and an absent field fails only when required.
        /// </summary>
        void ValidateField(int version, MsScanHdrField field, bool required, DataFileValueDataType dvType) {
            IMsScanSchemaReader self = this;
            if (self.ContainsKey(field)) {
                if (self.FieldValueType(field) != dvType) {
                    throw new Exception(string.Format("MSScan.xsd (v{0}) requires {1} to be of type {2}",
                        version, NameFromField(field), XmlTypeStr(dvType)));
                }
            }
            else if (required) {
                throw new Exception(string.Format("MSScan.xsd (v{0}) does not include the required field element '{1}'",
                    version, NameFromField(field)));
            }
        }

        #endregion // IMsScanSchemaReader members
    }
}
