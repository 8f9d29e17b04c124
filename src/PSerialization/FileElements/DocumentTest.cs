/*
 * Runs a write-then-read round trip against one XML document file. testWrite loads the file,
 * declares the Inspections and Lighting section types and the Ambient, RadialLineIntegration and
 * Hough sections, serializes test objects into the first two sections and saves. testRead loads
 * the same file and deserializes the Ambient section back into a new AmbTest. The nested classes
 * serve only as serialization subjects, and they all take their instance numbers from one shared
 * static counter.
 */
using System;

using PSerialization.Attributes;

using Misc.Intellispec;
using Selmerix.Localization;
using static Misc.Text.Message;

namespace PSerialization.FileElements
{
  public class DocumentTest
  {
    /// <summary>
    /// Both testWrite and testRead use this same path, so the read sees what the write saved.
    /// </summary>
    string m_sPath = "C:\\out\\test.xml";

    /// <summary>
    /// Every AlgBase, CheckBase and AmbTest instance takes the next value of this counter during
    /// field initialization, so the numbers in ToString show creation order across all test
    /// objects.
    /// </summary>
    private static int ID;

    class AlgBase
    {
      [PSerializable]
      private int number = 5;

      public override string ToString()
      {
        return String.Format( "AlgBase#{0}:[ number={1}]", ba, number );
      }
      protected int ba = ID++;
    }


    class CheckBase
    {
      [PSerializable]
      private int number = 3;
      public override string ToString()
      {
        return String.Format( "CheckBase#{0}:[ number={1}]", id, number );
      }
      protected int id = ID++;
    }

    class Check : CheckBase
    {
      /// <summary>
      /// This field and CheckBase's number are separate private fields. Check( num ) sets only this
      /// one, CheckBase's number stays 3, and ToString prints both.
      /// </summary>
      [PSerializable]
      private int number = 10;
      private Check()
      {
      }

      public Check( int num )
      {
        number = num;
      }
      public override string ToString()
      {
       
        return String.Format( "Check#{0}:[ number={1}; {2}]", id, number, base.ToString() );
      }
    }

    /// <summary>
    /// C# runs derived field initializers before base ones. With ID at 0, new AmbTest() first
    /// builds its Check( 14 ), which takes CheckBase id 0, then takes its own id 1, then AlgBase's
    /// ba 2.
    /// </summary>
    class AmbTest : AlgBase
    {
      [PSerializable] private int x;
      [PSerializable] private Check m_chk2;
      [PSerializable] private Check m_chk = new Check( 14 );
      private int id = ID++;

      public void setCheck( Check chk )
      {
        m_chk = chk;
      }

      public override string ToString()
      {
        return String.Format( "AmbTest#{0}:[ x={1}, m_check={2}, m_check2={3}], {4}",
          id, x, m_chk, m_chk2, base.ToString() );
      }
    }

    class RITest : AlgBase
    {
      /// <summary>
      /// r has no [PSerializable] attribute; the only marked field in this hierarchy is number,
      /// inherited from AlgBase.
      /// </summary>
      private double r;
    }

    private void testCreateObject( Document document, Recorder msgs )
    {
      Document.SectionType sType = document.getSectionType( "Inspections" );
      if( sType == null )
      {
        msgs.add( Selmerix.Localization.Msg.L("@Section '{0}' does not exist.", 
          Selmerix.Localization.Arg.Env("Inspections")) );
        return;
      }

      Document.SectionLabel.Name sName = new Document.SectionLabel.Name( "Ambient" );

      Document.Section algSect = sType.getSection( sName );

      if( algSect == null )
      {
        msgs.add(
          Selmerix.Localization.Msg.L("@Section '{0}' does not exist in section type '{1}'",
            Selmerix.Localization.Arg.Env("Ambient"),
            Selmerix.Localization.Arg.Env("Inspections")));
        return;

      }

      // The target is built and given Check( 777 ) before reading. It is passed by ref so
      // deserialize can fill it or replace the reference, and typeof( AlgBase ) and "Amb" match
      // the arguments testWrite serialized with.
      AmbTest _amb = new AmbTest();
      _amb.setCheck( new Check( 777 ) );
      object o = _amb;
      algSect.deserialize( ref o, typeof( AlgBase ), "Amb", msgs );
      if( msgs.MessageAdded ) msgs.showMessageBox();
    }

    private void testRead()
    {
      Recorder msgs = new Recorder( true );

      Document _document = Document.load( m_sPath, msgs );

      if( msgs.MessageAdded ) msgs.showMessageBox();

     

      _document.declareSectionType("Inspections");

      Document.SectionType _sectionType =
        _document.getSectionType( "Inspections" );

      var _names = _sectionType.getLabels();
      
      foreach( var _namee in _names )
      {
      }

      testCreateObject( _document, msgs );

      if( msgs.MessageAdded ) msgs.showMessageBox();

    }

    private void testWrite()
    {
       Recorder msgs = new Recorder( true );
      msgs.clearMessageAdded();

      Document _document = Document.load( m_sPath, msgs );
      if( msgs.MessageAdded )
      {
        msgs.showMessageBox();
        // Only an unrecoverable load error stops the write; recoverable messages are shown and
        // writing continues.
        if( msgs.NonRecoverableErrorAdded ) return;
      }

      /////////////////////////////////
      _document.declareSectionType("Inspections");
      _document.declareSectionType("Lighting");

      Document.SectionType _sectionType = 
        _document.getSectionType( "Inspections" );

      Document.SectionLabel.Name _algName =
        new Document.SectionLabel.Name("Ambient");
      Document.Section _section = _sectionType.declareSection( _algName );

      AmbTest _amb1 = new AmbTest();
      _section.serialize( _amb1, typeof( AlgBase ), "Amb", msgs );

      _section = _sectionType.declareSection( 
        new Document.SectionLabel.Name("RadialLineIntegration") );
      RITest _ampTest = new RITest();
      _section.serialize( _ampTest, typeof( AlgBase ), "RI", msgs );
      Document.SectionLabel.Name _el5 = new Document.SectionLabel.Name("Hough");

      // Hough is declared with no object serialized into it.
      _sectionType.declareSection( _el5 );

      _document.save( m_sPath, msgs );

      ///////////////////////////

      if( msgs.MessageAdded ) msgs.showMessageBox();
    }

    public static void test()
    {
      DocumentTest _document = new DocumentTest();
      // Writing runs first so the read finds the sections that were just saved.
      _document.testWrite();
      _document.testRead();
    }
  }
}
