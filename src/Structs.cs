/*
 * Declares plain record types for map features and places, sample and analyte results, counter
 * readings, graph points, worker and mail settings, and per-window map and transfer settings. None
 * has a method or constructor, and no field is checked, so any range or consistency rule belongs
 * to the code that fills them. Many map records share one shape: a name, a BeginVertex/EndVertex
 * pair and a minimum/maximum longitude and latitude box. Point records carry both
 * latitude/longitude and X, Y, Z floats. As value types they copy field by field, but strings,
 * forms and handles inside them stay shared between copies.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;
using System.Drawing;

namespace TelvoTor
{
    /// <summary>
    /// Nothing here ties X, Y, Z to Lat and Lon, so code that changes one pair must recompute the
    /// other itself; every field of a default instance is 0.
    /// </summary>
    [Serializable]
    public struct VertexRec
    {
        public float Lat;
        public float Lon;
        public float X;
        public float Y;
        public float Z;
    }
    /// <summary>
    /// Capital and CountySeat are chars rather than bools, so an unset record holds '\0' in both,
    /// while Special defaults to false like every bool field in these records.
    /// </summary>
    [Serializable]
    public struct CityRec
    {
        public string Name;
        public int Population;
        public string State;
        public float Longitude;
        public float Latitude;
        public float X;
        public float Y;
        public float Z;
        public bool Special;
        public char Capital;
        public char CountySeat;
        public string County;
        public string Country;
    }
    /// <summary>
    /// UseColor defaults to Color.Empty, whose ARGB value is 0, so a record built without setting
    /// it carries a fully transparent color.
    /// </summary>
    [Serializable]
    public struct CountryRec
    {
        public string ID;
        public string Name;
        /// <summary>
        /// With the four Min/Max fields below, a feature can be tested against a visible area from
        /// its box alone, without looking at any of its vertices.
        /// </summary>
        public int BeginVertex;
        public int EndVertex;
        public float MinLong;
        public float MaxLong;
        public float MinLat;
        public float MaxLat;
        public Color UseColor;
    }
    [Serializable]
    public struct StateRec
    {
        public string Name;
        public int BeginVertex;
        public int EndVertex;
        public float MinLong;
        public float MaxLong;
        public float MinLat;
        public float MaxLat;
    }
    /// <summary>
    /// Besides the shared vertex-range shape it carries a State name and a Special flag, so two
    /// counties with the same Name differ in this record only by State.
    /// </summary>
    [Serializable]
    public struct CountyRec
    {
        public string Name;
        public string State;
        public bool Special;
        public int BeginVertex;
        public int EndVertex;
        public float MinLong;
        public float MaxLong;
        public float MinLat;
        public float MaxLat;
    }
    [Serializable]
    public struct RoadRec
    {
        public string Name;
        /// <summary>
        /// Feature is a free string, so any test on it is a string comparison; no set of allowed
        /// values is defined here.
        /// </summary>
        public string Feature;
        public int BeginVertex;
        public int EndVertex;
        public float MinLong;
        public float MaxLong;
        public float MinLat;
        public float MaxLat;
    }

    [Serializable]
    public struct RailRoadRec
    {
        public string Name;
        public int BeginVertex;
        public int EndVertex;
        public float MinLong;
        public float MaxLong;
        public float MinLat;
        public float MaxLat;
    }
    [Serializable]
    public struct RiverRec
    {
        public string Name;
        public int BeginVertex;
        public int EndVertex;
        public float MinLong;
        public float MaxLong;
        public float MinLat;
        public float MaxLat;
    }
    [Serializable]
    public struct CanadaRec
    {
        public string Name;
        public int BeginVertex;
        public int EndVertex;
        public float MinLong;
        public float MaxLong;
        public float MinLat;
        public float MaxLat;
    }
    /// <summary>
    /// Unlike the other range records it has no Name field, so a road held this way can be placed
    /// by its vertex range and box but not labelled from the record.
    /// </summary>
    [Serializable]
    public struct CanadaRoadRec
    {
        public int BeginVertex;
        public int EndVertex;
        public float MinLong;
        public float MaxLong;
        public float MinLat;
        public float MaxLat;
    }
    [Serializable]
    public struct LakeRec
    {
        public string Name;
        public string State;
        public int BeginVertex;
        public int EndVertex;
        public float MinLong;
        public float MaxLong;
        public float MinLat;
        public float MaxLat;
    }
    [Serializable]
    public struct AirportRec
    {
        public string Name;
        public string LocationID;
        public string County;
        public string State;
        public float Lon;
        public float Lat;
        public float X;
        public float Y;
        public float Z;
        public bool Special;
    }
    [Serializable]
    public struct NuclearRec
    {
        public string Name;
        public string Description;
        public string NearestCity;
        public string County;
        public string StateProvince;
        public string Country;
        public float Latitude;
        public float Longitude;
        public float X;
        public float Y;
        public float Z;
        public string Comments;
        public bool Special;
    }
    [Serializable]
    public struct StateNameRec
    {
        public string Name;
        public string Abbrev;
        public float GoToScaleBy;
        public float Longitude;
        public float Latitude;
        public float X;
        public float Y;
        public float Z;
        public float StartScale;
        public float EndScale;
    }
    [Serializable]
    public struct CountryNameRec
    {
        public string Name;
        public string ISOCode3;
        public string ISOCode2;
        public string FIPSCode;
        public string Label;
        public float Latitude;
        public float Longitude;
        public Color UseColor;
        public float Scale;
        public float X;
        public float Y;
        public float Z;
    }
    /// <summary>
    /// CollectionStart and CollectionEnd are strings, so sorting or comparing them as times needs
    /// parsing first; a plain string sort puts "10" before "9".
    /// </summary>
    [Serializable]
    public struct EPAERMSample
    {
        public int SampleNumber;
        public string ProjectNumber;
        public string SampleID;
        public string ClientID;
        public int LocationNumber;
        public string CollectionStart;
        public string CollectionEnd;
        public string SampleSize;
        public string SampleUnit;
        public string MatrixID;
        public string Description;
        public string Comment;
    }
    [Serializable]
    public struct EPANewResult
    {
        public string StateAbbrev;
        public string CityName;
        public string AnalyteName;
        public ulong TimeIndex;
        public double ResultAmountInSI;
        public string UnitsOfMeasureInSI;
    }
    [Serializable]
    public struct EPAERMLocation
    {
        public int LocationNumber;
        public string StateAbbrev;
        public string CityName;
        public string SurfaceWaterSource;
        public string Station;
    }

    [Serializable]
    public struct EPAERMResult
    {
        public int AnalysisNumber;
        public string ResultID;
        public string AnalyteID;
        public string ResultAmount;
        public string UnitsOfMeasure;
        public ulong TimeIndex;
        /// <summary>
        /// ResultAmountInSI is a string here but a double in EPANewResult, so moving a value from
        /// this record into that one needs a parse that can fail on empty or non-numeric text.
        /// </summary>
        public string ResultAmountInSI;
        public string UnitsOfMeasureInSI;
    }
    [Serializable]
    public struct EPAAnalyte
    {
        public string AnalyteID;
        public float HalfLife;
        /// <summary>
        /// HalfLifeUnits is a single char, so the unit of HalfLife is carried as one code letter
        /// whose meaning is not defined in this file.
        /// </summary>
        public char HalfLifeUnits;
        public string AnalyteName;
    }
    [Serializable]
    public struct EMailRec
    {
        public string Name;
        public string Address;
        public string Send;
        public string Comments;
    }
    [Serializable]
    public struct StationHourlyCPM
    {
        public int MinCPM;
        public int MaxCPM;
        public int AverageCPM;
        public ulong TimeIndex;
        public float Latitude;
        public float Longitude;
        public float Altitude;
        public float Equalization;
        public int HourOffset;
    }
    [Serializable]
    public struct GeigerCPMRec
    {
        public int CPM;
        public ulong TimeIndex;
        public float Latitude;
        public float Longitude;
        public float Altitude;
        public float Equalization;
        public int HourOffset;
    }
    /// <summary>
    /// Holds the same readings as GeigerCPMRec plus a leading StationName; because it is a separate
    /// serializable type, data saved as one type cannot be read back as the other.
    /// </summary>
    [Serializable]
    public struct OldGeigerCPMRec
    {
        public string StationName;
        public int CPM;
        public ulong TimeIndex;
        public float Latitude;
        public float Longitude;
        public float Altitude;
        public float Equalization;
        public int HourOffset;
    }

    /// <summary>
    /// Its components are doubles, while VertexRec and the point records use floats, so storing a
    /// Vector3 into them needs explicit casts that keep only about seven significant digits.
    /// </summary>
    [Serializable]
    public struct Vector3
    {
        public double X;
        public double Y;
        public double Z;
    }

    [Serializable]
    public struct StreetIndexRec
    {
        public string State;
        public string County;
        public string FileName;
    }
    [Serializable]
    public struct GeigerCPMDisplayRec
    {
        public int CPMAvg10;
        public int CPMAvg1Hr;
        /// <summary>
        /// TotalCPM is a long while the averages are int, so the running total can pass
        /// int.MaxValue (2,147,483,647) without wrapping.
        /// </summary>
        public long TotalCPM;
        public int OverAllAverage;
    }
    [Serializable]
    public struct GraphPoint
    {
        public ulong TimeIndex;
        public ulong TimeMillisec;
        public int CPM;
    }
    [Serializable]
    public struct AverageGraphRec
    {
        public ulong TimeIndex;
        public int CPM;
        public int CPMEq;
    }
    [Serializable]
    public struct RNWorkerInfo
    {
        public string ServerIP;
        public int ServerPort;
        public string StationName;
        public string Password;
        public int VersionNumber;
        public Int64 Sequence;
        public string CysaNia1;
        public string CysaNia2;
        public string RegistrationForEncryption;
        public string MachineName;
        public Int64 ProxyServerSequence;
        public bool UseHTTPPost;
        public int SubscriptionLevel;
    }
    [Serializable]
    public struct EMailWorkerInfo
    {
        public string SMTPServer;
        public string UserID;
        public string Password;
        public string RealName;
        public string StationName;
        public string FromAddress;
        public string ToAddress;
        public string CCHeaderLine;
        public string CCRecipientLine;
        public string Domain;
        public int Port;
        public int CPMLevel;
        public UInt64 AlertTimeIndex;
    }
    [Serializable]
    public struct ChatRecord
    {
        public string From;
        public string SentTo;
        public string ChatText;
        public UInt64 TimeSequence;

    }
    /// <summary>
    /// TimeIndex is a Double here, unlike the ulong TimeIndex of the counter records, so copying
    /// between them needs an explicit cast, and a cast to ulong drops any fraction.
    /// </summary>
    [Serializable]
    public struct GPSTrackRecord
    {
        public bool UseIt;
        public double Latitude;
        public double Longitude;
        public double Altitude;
        public float X;
        public float Y;
        public float Z;
        public Double TimeIndex;
    }
    [Serializable]
    public struct GeigerModelRec
    {
        public string DisplayName;        // CysaNia Model Name
        public string ModelName;        // The Manufacturer's Model Name
        public string Manufacturer;     // The Manufacturer of the Unit
        public string GMTubeMakeModel;     // GM Tube Make and Model
        public double GammaSensitivity;   // GammaFactor
        public double Equalization;        // Radiation Equalization
        /// <summary>
        /// default(GeigerHardware) is SerialPulse, so a GeigerModelRec left unset reports that
        /// hardware rather than None.
        /// </summary>
        public GeigerHardware Hardware;
        public Boolean Pancake;
        public Boolean UserAdded;
    };
    /// <summary>
    /// Members take the values 0 to 5 in declaration order, SerialPulse 0 through WiGi 5. Inserting
    /// or reordering members changes the number behind every later member, which matters to any
    /// stored or serialized value.
    /// </summary>
    [Serializable]
    public enum GeigerHardware
    {
        SerialPulse,
        Monitor4USB,
        Simulation,
        SimulationAlert,
        None,
        WiGi
    }
    /// <summary>
    /// Copies of this struct share one SafeFileHandle, so closing it through any copy closes it for
    /// all; the struct has no Dispose, so whoever opens the handle must close it exactly once.
    /// </summary>
    [Serializable, StructLayoutAttribute(LayoutKind.Sequential)]
    struct OpenHidInfo
    {
        internal string DevicePathName;
        internal SafeFileHandle DeviceHandle;
        internal UInt32 VendorID;
        internal UInt32 ProductID;
        internal Int32 InReportLength;
        internal Int32 OutReportLength;
    }
    /// <summary>
    /// Sequential layout keeps fields in declaration order when marshaled, which is also the
    /// default for C# structs, so reordering these fields changes that layout.
    /// </summary>
    [Serializable, StructLayoutAttribute(LayoutKind.Sequential)]
    struct AlertLogRec
    {
        internal string StationName;
        internal UInt64 TimeIndex;
        internal int CPM;
        internal int AlertLevel;
    }
    [Serializable, StructLayoutAttribute(LayoutKind.Sequential)]
    struct StreetVertex
    {
        internal Double Latitude;
        internal Double Longitude;
    }
    /// <summary>
    /// Field names give row then column, so R1C2 is row 1, column 2; no operations are defined on
    /// it here.
    /// </summary>
    [Serializable]
    public struct Matrix3
    {
        public double R0C0;
        public double R0C1;
        public double R0C2;
        public double R1C0;
        public double R1C1;
        public double R1C2;
        public double R2C0;
        public double R2C1;
        public double R2C2;
    }

    /// <summary>
    /// ViewerForm is a reference, so every copy of this record points at the same form; each Show
    /// flag is an independent bool and is false by default.
    /// </summary>
    [Serializable]
    public struct MapPropertiesRec
    {
        public string KeyName;
        public string Title;
        public MapViewerForm ViewerForm;
        public double Latitude;
        public double Longitude;
        public double Zoom;
        public bool ShowCrossHairs;
        public bool ShowCityNames;
        public bool ShowNuclear;
        public bool ShowNuclearNames;
        public bool ShowAirports;
        public bool ShowLakes;
        public bool ShowInterstate;
        public bool ShowRoads;
        public bool ShowCounties;
        public bool ShowRailRoads;
        public bool ShowRivers;
        public bool ShowRivers2;
        public bool ShowStreets;
        };

    [Serializable]
    public struct QuickLinksRec
    {
        public string Title;
        public string Link;
        public bool UserAdded;
    }
    /// <summary>
    /// SendForm is shared between copies in the same way as ViewerForm above; Enabled defaults to
    /// false and Frequency to 0, and no unit for Frequency is given here.
    /// </summary>
    [Serializable]
    internal struct FTPPropertiesRec
    {
        internal string KeyName;
        internal string SendToFileName;
        internal string SendToDirectory;
        internal string SourceFullPath;
        internal int Frequency;
        internal bool Enabled;
        internal FTPSendForm SendForm;
    }
    [Serializable, StructLayoutAttribute(LayoutKind.Sequential)]
    internal struct PPRRecord
    {
        internal ulong DateTimeIndex;
        internal int CPM;
        internal int Avg10Min;
        internal int Avg1Hr;
    }
    /// <summary>
    /// Has the same four fields as PPRRecord but no Serializable or layout attribute, and as a
    /// distinct type it cannot be assigned to or from PPRRecord or PRMDataRec except field by
    /// field.
    /// </summary>
    internal struct WiGiDataRec
    {
        internal ulong DateTimeIndex;
        internal int CPM;
        internal int Avg10Min;
        internal int Avg1Hr;
    }
    internal struct PRMDataRec
    {
        internal ulong DateTimeIndex;
        internal int CPM;
        internal int Avg10Min;
        internal int Avg1Hr;
    }

}
