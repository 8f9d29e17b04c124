/*
 * Reads and writes template files that hold a "Template Info" section and an "Inspections" section
 * under one "Default" section type. LoadInspections and LoadDocumentInfo each bind a document to a
 * path and read one section. When that section reports its content was converted, they serialize
 * the object back, run Backup.perform and save over the same path. SaveInspectionTemplate builds a
 * document with no path, fills both sections, and saves it to the given path. Inspections are told
 * the serialization state in a set order: deserialization complete after reading, then
 * serialization starting before writing and serialization complete after it.
 */
using System;
using System.Linq;
using System.IO;
using InspectionManagerLib;
using Misc.File;
using Misc.Text;
using static Misc.Text.Message;
using Misc.Serialization;
using Selmerix.Localization;
using PSerialization.FileElements;
using Logging;
using Path = System.IO.Path;


namespace TemplateHandling
{
    //================================================================
    public static class TemplateDocument
    {
        //================================================================
        public static TemplateInspections LoadInspections ( string fullPath )
        {
            // Problems from the document layer are gathered in this Recorder instead of being
            // thrown, so they are checked after deserializing.
            Recorder msgs = new Recorder ( );
            Document document = Document.declare ( fullPath, msgs );
            Document.SectionType sectionType = document.declareSectionType ( "Default" );
            // The section type, the label and the "TemplateInspection" tag match what
            // SaveInspectionTemplate writes, so files it saves can be read back here.
            Document.Section section = sectionType.declareSection (
                new Document.SectionLabel.Name ( "Inspections" ) );
            object obj = null;
            // obj starts as null and is filled through the ref argument.
            section.deserialize ( ref obj, typeof ( TemplateInspections ), "TemplateInspection", msgs );
            //
            // Log message and show if there were issues, because we don't know if anyone will be watching the log to notice problems.
            //
            if (msgs.getErrorMessageAdded ())
            {
                // On any recorded error the messages are logged and shown, and null is returned,
                // so the file is never re-saved in that case.
                msgs.writeToLog ();
                msgs.showMessageBox ( true );
                return ( null );
            }
            //
            TemplateInspections inspections = (TemplateInspections)obj;
            // obj can be null even when no error was recorded. Then no inspection gets a notice
            // and nothing is written back.
            if (inspections != null)
            {
                foreach (InspectionBase insp in inspections._Inspections)
                {
                    // Every inspection must get the deserialization-complete notice before any
                    // re-serialization below sends serialization-starting.
                    insp.handleSerializationState ( SerializationHandler.State.StateDeserializationComplete );
                }
            }
            // Writing back only when the section was converted means unchanged files are never
            // rewritten just by being opened.
            if (section.ContentConverted && inspections != null)
            {
                foreach (InspectionBase insp in inspections._Inspections)
                {
                    insp.handleSerializationState ( SerializationHandler.State.StateSerializationStarting );
                }
                section.serialize ( obj, typeof ( TemplateInspections ), "TemplateInspection", msgs );
                foreach (InspectionBase insp in inspections._Inspections)
                {
                    insp.handleSerializationState ( SerializationHandler.State.StateSerializationComplete );
                }
                //
                Backup.perform ( fullPath, msgs );
                // The save overwrites fullPath, so Backup.perform on the line above must run first
                // for its copy to hold the file as it was before the save.
                document.save ( fullPath, Misc.Text.Indent.DefaultSpaces, msgs );
            }
            //
            return ( inspections );
        }

        //================================================================
        public static TemplateDocumentInfo LoadDocumentInfo ( string fullPath, Recorder msgs )
        {
            // Messages go into the caller's Recorder and are not checked or shown here, so the
            // caller decides how to report them.
            Document document = Document.declare ( fullPath, msgs );
            Document.SectionType sectionType = document.declareSectionType ( "Default" );
            Document.Section section = sectionType.declareSection ( 
                new Document.SectionLabel.Name ( "Template Info" ) );
            object obj = null;
            section.deserialize ( ref obj, typeof ( TemplateDocumentInfo ), "TemplateInfo", msgs );

            if (section.ContentConverted)
            {
                section.serialize ( obj, typeof ( TemplateDocumentInfo ), "TemplateInfo", msgs );
                //
                Backup.perform ( fullPath, msgs );
                document.save ( fullPath, Indent.DefaultSpaces, msgs );
            }

            // A null result passes through as null, and the caller has to handle it.
            TemplateDocumentInfo info = (TemplateDocumentInfo)obj;
            // An object that fails IsValid is replaced by a FailedToLoad placeholder named after
            // the file only. For example, "templates\\Pump.tpl" becomes "Pump.tpl".
            if (info != null && !info.IsValid ())
            {
                string shortName = Path.GetFileName ( fullPath );
                info = TemplateDocumentInfo.FailedToLoad ( shortName );
            }
            return ( info );
        }

        //================================================================
        /// <summary>
        /// Updates creation date when needed.
        /// </summary>
        public static void SaveInspectionTemplate ( TemplateDocumentInfo info, 
            TemplateInspections inspections, string fullPath )
        {
            // Info that was not read from a file is stamped with the current time, while loaded
            // templates keep their stored creation time.
            if (!info._IsFromFile)
            {
                info._DateTimeCreated = DateTime.Now;
            }
            ///
            /// So that I can have doc family of 
            /// Recorder msgs and 
            /// PSerialization.FileElements.Document document ...
            /// Declared at top and bottom of combined function, the way it was originally.
            /// 
            TemplateDocumentInfo _doc_info_ = info;
            TemplateInspections _template_inspections_ = inspections;
            Recorder msgs_ = new Recorder ( );
            // The document has no path yet, and the target path is supplied only when saving.
            Document doc_family_ = Document.declare ( msgs_ );
            Document.SectionType sectionType_ = doc_family_.declareSectionType ( "Default" );
            Document.Section section_doc_info_ = sectionType_.declareSection (
                new Document.SectionLabel.Name ( "Template Info" ) );
            // Both sections live in one document, so a single save writes the info and the
            // inspections together.
            Document.Section section_template_inspections_ = sectionType_.declareSection (
                new Document.SectionLabel.Name ( "Inspections" ) );
            //
            section_doc_info_.serialize ( _doc_info_, typeof ( TemplateDocumentInfo ), "TemplateInfo", msgs_ );
            //
            foreach (InspectionBase insp in _template_inspections_._Inspections)
            {
                // Each inspection is told serialization is starting before the section serializes,
                // and is told it is complete afterwards. This is the same order used when
                // re-saving in LoadInspections.
                insp.handleSerializationState ( SerializationHandler.State.StateSerializationStarting );
            }
            section_template_inspections_.serialize ( _template_inspections_, 
                typeof ( TemplateInspections ), "TemplateInspection", msgs_ );
            foreach (InspectionBase insp in _template_inspections_._Inspections)
            {
                insp.handleSerializationState ( SerializationHandler.State.StateSerializationComplete );
            }
            ///
            doc_family_.save ( fullPath, Indent.DefaultSpaces, msgs_ );
            //

            if (0 < msgs_.Count)
            {
                bool show_errors_ = true;
                bool has_warnings_ = msgs_.getHasWarningMessages ( true, show_errors_ );
                bool has_errors_ = msgs_.getHasErrorMessages ( true, show_errors_ );
                // The summary line is added only when warnings or errors exist. Other kinds of
                // messages are still logged and shown, but without a summary.
                if ((has_warnings_) || (has_errors_))
                {
                    // The summary line is prepended with Error severity even when there are only
                    // warnings.
                    if ((has_warnings_) && (has_errors_))
                        msgs_.prepend ( Log.LogType.Error, Msg.S ( Str.Saving_application_template_to_file_R0_has_errors_and_warnings_.Dflt, (Literal)fullPath ) );
                    else if (has_warnings_)
                        msgs_.prepend ( Log.LogType.Error, Msg.S ( Str.Saving_application_template_to_file_R0_has_warnings_.Dflt, (Literal)fullPath ) );
                    else if (has_errors_)
                        msgs_.prepend ( Log.LogType.Error, Msg.S ( Str.Saving_application_template_to_file_R0_has_errors_.Dflt, (Literal)fullPath ) );
                }
                // The messages are logged before the box is shown, so they reach the log even if
                // nobody reads the box.
                msgs_.writeToLog ( );
                //
                // Saving to file is not critical for Application. User may continue running, though file save has failed.
                //
                msgs_.showMessageBox ( show_errors_ );
                
            }
            else
            {
                // The success box appears only when the Recorder holds no messages of any kind, so
                // even a message that is neither an error nor a warning prevents it.
                System.Windows.Forms.MessageBox.Show ( TextHelper.Format ( Str.The_template_was_successfully_saved_.ApplicationTemplate ) );
            }
        }
    }
}
