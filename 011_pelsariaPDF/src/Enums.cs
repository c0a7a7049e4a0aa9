using System;
using PDFViewerLib;
using pelsaria.PDF;

namespace pelsaria.PDF
{
  /// <summary>
  /// Message-Nummern für Befehle an den PDF-Viewer
  /// </summary>
  public enum MSGs : int
  {
    /// <summary>
    /// Abfrage des Tabellennamens, der per ApplyDrawObjects an die Callback-Routine übergeben werden wird.
    /// </summary>
    GET_TABLE_NAME = 0 //Bisher nicht verwendet
  } //MSGs

  /// <summary>
  /// Numeric command ids passed to the viewer. Their values must match the viewer library, so never
  /// renumber them.
  /// </summary>
  internal enum Commands : int
  {
    /// <summary>
    /// compression for saving PDF: none 0
    /// </summary>
    COMPDF_SetSaveMode = 613,
    COMPDF_SaveScaledPDFMode = 617,
    COMPDF_SaveScaledPDFSetX = 618,
    COMPDF_SaveScaledPDFSetY = 619
  } //PdfActionCommands

  /// <summary>
  /// The values are explicit and leave gaps at 9, 12 and 16 to 49, so adding a member does not move
  /// the existing numbers.
  /// </summary>
  public enum Paramkind /* : int*/
  {
    Pagenr = 0, //Aktuelle Seitennummer
    Fontname = 1, //Name des gewählten Zeichensatzes
    Color = 2, //Name der gewählten Farbe
    PdfFilenameOpen = 3, //PDF-Dateiname (aktueller Arbeitsverzeichnis)
    PdfFilenameSave = 4, //PDF-Dateiname (aktueller Arbeitsverzeichnis)
    TxtFilenameOpen = 5, //TXT-Dateiname (aktueller Arbeitsverzeichnis)
    TxtFilenameSave = 6, //TXT-Dateiname (aktueller Arbeitsverzeichnis)
    ImgFilenameOpen = 7, //IMG-Dateiname (aktueller Arbeitsverzeichnis)
    ImgFilenameSave = 8, //IMG-Dateiname (aktueller Arbeitsverzeichnis)
    OptionsCommaList = 10, //Liste von Parametern, ein-trennbar ","
    OptionsForDrawObject = 11, //Zeichenoptionen (3 Text-variablen, siehe Header: Ergebnis dieser Funktion wird gültig im Folgenden als Voreinstellung für die Erstellung von Zeichenobjecten. Text-1: Zeichenobject-Typname, Text-2: Objectname-ID, Str-3:Definition von Fonts.
    JpgFilenameOpen = 13, //TXT-Dateiname (aktueller Arbeitsverzeichnis)
    Txt = 14, //wie string aber mit FontDialog
    TxtMultiline = 15, //string über mehrere Zeilen
    DrawRect = 16, //Zeichenoptionen eines Rechteck-Objekts (aus der app.config)
    DrawText = 17, //Zeichenoptionen eines Text-Objekts (aus der app.config)
    AskYesNo = 50, //Ja-Nein (*.vsd oder *.dll)
    AskYesNoCancel = 51  //Ja-Nein-Abbruch
  } //Paramkind 

  /// <summary>
  /// Befehle des PDF-Viewers; der Name wird als Aktionsname verwendet
  /// </summary>
  public enum Command
  {
    // Externes 
    ExternalAbout,
    /// <summary>
    /// Names double as action names through ToString. Values are implicit, so inserting a member
    /// shifts the number of every later member.
    /// </summary>
    ExternalFerd,
    ExternalTest,
    ExternalFindFirst,
    ExternalFindNext,
    ExternalFindEnd,

    Separator,

    Edit,

    // Navigation
    GotoFirst,
    GotoPrev,
    GotoNext,
    GotoLast,

    // Datei
    FileOpen,
    FileAppend,
    FileSaveAsPDF,

    ZoomToRect,

    // Auswählmodi
    SelectStd,
    SelectObjects,
    SelectText,
    SelectFillForm,

    // Zeichnungsobjekte
    DrawFieldEdit,
    DrawFieldCheck,
    DrawFieldMemo,
    DrawAnnotFrame,
    DrawAnnotHighlight,
    DrawAnnotFreetext,
    DrawAnnotSymbol,
    DrawAnnotSquiggly,
    DrawAnnotHighlightText,
    DrawAnnotBlackText,
    DrawTextline,
    DrawRect,
    DrawImage,
    DrawHighlight,
    DrawCircle,

    // Löschen
    Delete,
    DocumentProps,

    // Drucken
    PrintDialog,

    ApplyDrawObjects,
    ClearDrawObjects,
    FlattenAnnotations,
    ExternalApplyObjects,
    ExternalCallback,
    COMMAND_ROTATE_SELECTION
  } //Command

  // Options that may be combined with |
  [Flags]
  internal enum ObjectOptions
  {
    /// <summary>
    /// Bit flags, combined with the | operator. For example, Unmovable | Unsizable = 32 + 64 = 96.
    /// AlignRight is 2048 and TriggerMergeEvent is 16384.
    /// </summary>
    KeepAspectRatio = 1, //for circle
    Stretch = 2, //only active for ellipse
    AlignCenter = 4, //only active for arc & draw-object
    DrawBackgroundUseBrush = 8, //Rectangle: True=Paint background transparent
    ApplyColorBrush = 16,
    Unmovable = 32,
    Unsizable = 64,
    AlignRight = 0x0000800,
    TriggerMergeEvent = 0x00004000
  }

  // If more than one option is set, seperate them by using the | operator.
  // Example: for ImgPosFix do gworker->Command(WPC_SETCRFORM, PDFV_CREATE_IMAGE, CreateOptions::UnderPage | CreateOptions::RightBorder | CreateOptions::BottomBorder | CreateOptions::ScaleHor | CreateOptions::ScaleVer);
  // For ImgPos relative to text use gworker->Command(WPC_SETCRFORM, PDFV_CREATE_IMAGE, CreateOptions::UnderPage | CreateOptions::RightBorder | CreateOptions::BottomBorder);
  [Flags]
  internal enum CreateOptions
  {
    /// <summary>
    /// Bit flags, combined with the | operator. For example, UnderPage | RightBorder | BottomBorder
    /// = 7, and adding ScaleHor | ScaleVer gives 31.
    /// </summary>
    UnderPage = 1, //Imge goes under instead of over page content
    RightBorder = 2, //Abstand vom Rand
    BottomBorder = 4, //Abstand vom Rand
    ScaleHor = 8, //horicontal scaling
    ScaleVer = 16, //vertical scaling
    CreateAndSelect = 32, //create an object at MouseDown with current settings, select it
    CreateAndSelectAdd = 64, //create an object at MouseDown with current settings, add it to selection (MouseDown)
    Page_Center_Y = 128, //Anchor point of the created object: Page center Y
    Page_Bottom_Y = 256, //Anchor point of the created object: Page bottom Y
    Page_Center_X = 512, //Anchor point of the created object: Page center X
    Page_Right_X = 1024, //Anchor point of the created object: Page right X
    UsePercent = 2048,
    /// <summary>
    /// 0x4000 = 16384, the same number as ObjectOptions.TriggerMergeEvent, and UsePercent equals
    /// ObjectOptions.AlignRight. Never mix values across these two enums.
    /// </summary>
    NoRefresh = 0x4000, //refresh window after createobject
    RotateBack = 0x8000,
    GlobalObject = 0x10000,
  }

  internal enum PrinterScaling
  {
    /// <summary>
    /// Not flags: exactly one of the values 0 to 5 applies at a time.
    /// </summary>
    Off = 0, //immer tatsächliche Größe, keine Skalierung (default)
    ShrinkIfRequired = 1, //Seite etwas verkleinern, falls Linien mit Druckraum-Rand oder sich überschneiden
    ShrinkToPageArea = 2, //Seite in der Skalierung auf min. Druckraumgröße verkleinern ("Seite einpassen")
    ScaleToPrintArea = 3, //Seite hoch- und runterskalieren auf Grösse des Druckraums ("Druckbereich")
    ScaleToPageArea = 4, //Seite hoch- und runterskalieren auf Grösse des Papiers inkl. Ränder ("Seitenbereich")
    MultiPageMode = 5 //zur angegebenen Druckskalierung die Seite in mehrere Segmente zerlegt drucken
  } //Printerscaling

  /// <summary>
  /// Implementiert gws_GRWORKER:GrpTyp
  /// </summary>
  internal enum GrpTyp
  {
    /// <summary>
    /// wird verwendeet im Befehl SetCreateGroup
    /// </summary>
    DefaultHighlight, //YELLOW
    /// <summary>
    /// Implicit values: DefaultHighlight 0, Rectangle 1, Circle 2, Ellipse 3. Image and Text are
    /// fixed at 20 and 100, so inserting before Ellipse shifts only the first four.
    /// </summary>
    Rectangle,
    Circle,
    Ellipse,

    Image = 20,

    Text = 100, //10 text lines
  }
  /// <summary>
  /// Implementiert PDFC:PDFV_RENDER_OPTIONS
  /// </summary>
  [Flags]
  internal enum RenderOptions
  {
    /// <summary>
    /// Bit flags. For example, RenderAnnotations | RenderWidgets | RenderPopups = 0x07.
    /// </summary>
    RenderAnnotations = 0x01,
    RenderWidgets = 0x02,
    RenderPopups = 0x04,
    DeleteRenderedObjects = 0x08,
    UseOriginalDataForRendering = 0x10,
    UnderPageLayer = 0x20, //sets the layer as active or inactive for rendering/saving
    OverPageLayer = 0x40,  //sets the layer as active or inactive for rendering/saving
    NumberOfAffectedObjects = 0x80 //returns the number of objects that placed on the page during the rendering proces
  }
} /* pelsaria.PDF */
