/*
 * Runs startup self-tests at most once per build, and only on lane 1. It discovers inspections
 * under temporary IDs, forces static construction of inspection types, and registers a base test
 * for each inspection class type plus several library tests with the Tester. It then runs them
 * all, logs every resulting message and shows failures in a dialog. A registry QWord holding the
 * build timestamp marks the last fully successful run, so later startups of the same build skip
 * the tests.
 */
using System;
using System.Collections.Generic;

using InspectionManagerLib;
using Logging;
using Misc.GUI;
using Misc.Intellispec;
using Misc.Testing;
using Misc.Exceptions;
using Environment;
using Selmerix.Localization;
using static Selmerix.Localization.Localized;

using Misc;
using Misc.Arrays;
using Misc.Computer;
using Misc.Math;

namespace Lane_GUI
{
	public static class Tests
	{
		/// <summary>
		/// Ensure that:
		/// (1) classes like InspectionBase, that statically include InspectionTables,
		/// work, even when the driver hasn't instantiated an inspection,
		/// and (2) InspectionTables is consistent
		/// </summary>
		private static void ensureStaticConstructors()
		{
			Type formPrototype = typeof( InspectionPrototype );
			// NonPublic is included so a private static method is also found; Invoke gets a null
			// target because the method is static.
			System.Reflection.MethodInfo forceStaticConstructionMethod = formPrototype.GetMethod( "forceStaticConstruction", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic );
			forceStaticConstructionMethod.Invoke( null, new object[] { } );

			formPrototype = typeof( TreeViewLib.FormRetroSpec );
			forceStaticConstructionMethod = formPrototype.GetMethod( "ForceStaticConstruction", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic );
			forceStaticConstructionMethod.Invoke( null, new object[] { } );

			// The call's result is unused; reaching the tables' instance is what runs their static
			// initialization.
			InspectionTables.Instance().EnsureAllEntriesValid();	// just force static initialization
		}

		public static void runAll()
		{
			try
			{
				// discover all inspections that, for the purposes of the self-tests, should be given temporary ID numbers
				InspectionBase.BeginUseTemporaryIDs();
	
				Selmerix.Localization.Msg.MsgList discoveryMsgs = null;
	
				IList<Type> inspectionTests;
				InspectionBase.discoverInspections( out inspectionTests, ref discoveryMsgs );
	
				ensureStaticConstructors();
	
				long lastCompletion = 0;
				// ToBinary turns the build time into a long that is compared exactly with the
				// stored value, so any rebuild makes the stamps differ and the tests run again.
				long thisBuild = BuildInfo.BUILTDATETIME.ToBinary();
				using ( Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey( "SOFTWARE\\Selmerix Technology Inc.\\Intellispec" ) )
				{
					if ( key != null )
					{
						// An absent value yields the default 0, and a value stored as another type
						// fails the long check, so lastCompletion stays 0 in both cases.
						object res = key.GetValue( "SuccessfulStartupTestTime", (long)0 );
						if ( res is long ) lastCompletion = (long)res;
					}
				}
				bool doTests = Misc.Intellispec.GlobalSettings.LaneID == 1 && ( lastCompletion != thisBuild );
				DateTime lastCompletionDT = DateTime.FromBinary( lastCompletion );
				if ( !doTests )
				{
					if ( GlobalSettings.LaneID != 1 )
						TraceLine( "Run tests only on lane 1" );
					else if ( lastCompletion == thisBuild )
						TraceLine( "Skip tests - tests already succeeded at {0}", lastCompletionDT );
				}
				else
				{
					TraceLine( "Run tests..." );
	
					// Enum values without a prototype are skipped; each remaining one is
					// registered under its prototype's runtime type with the name "base".
					foreach ( InspectionClassType ict in Enum.GetValues( typeof( InspectionClassType ) ) )
					{
						if ( InspectionPrototype.DefinedFor( ict ) )
						{
							InspectionTestRunner test = new InspectionTestRunner( ict );
							InspectionBase p = InspectionPrototype.For( ict );
							Misc.Testing.Tester.registerTest( p.GetType(), "base", test.test );
						}
					}
	
					// Discovery messages are shown only when the tests actually run.
					if ( discoveryMsgs != null ) MessageBox.Show( discoveryMsgs );
	
					Misc.Testing.Tester.registerTest( typeof( Misc.Math.NumberType ), "main", NumberType.test );
					Misc.Testing.Tester.registerTest( typeof( LimitsLib.Constraints.Interval ), "main", LimitsLib.Constraints.IntervalTester.test );
					Misc.Testing.Tester.registerTest( typeof( ArrayIO ), "main", ArrayIO.test );
	
					Misc.Testing.Tester.registerTest( typeof( Misc.Computer.LetterDrives ), "main", LetterDrives.Test );
					Misc.Testing.Tester.registerTest( typeof( InspectionClassTypeUtils ), "main", InspectionClassTypeUtils.Test );
	
					Selmerix.Localization.Msg.MsgList ms;
					// The returned count is the number of failures, while ms collects the messages
					// from every test.
					int numErrors = Misc.Testing.Tester.runTests( out ms, true );
					Log.LogEntryList lel = new Log.LogEntryList( Log.LogType.START_ERROR );
					foreach ( Selmerix.Localization.Msg.ListEntry e in ms.Entries )
					{
						// Every message is logged under START_ERROR, even when all tests pass.
						lel.add( 0, e.getMsg() );
					}
					Logging.Log.write( ISpecLog.Main, lel );
					if ( numErrors != 0 )
					{
						TraceLine( "FAILED" );
	
						ScrollableMessageBox.ShowModal( null, Selmerix.Localization.Msg.F( Str.Error.Dflt ), ms.Entries );
					}
					if ( numErrors == 0 )
					{
						// The key is opened writable here; if it does not exist, nothing is stored
						// and the tests run again on the next startup.
						using ( Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey( "SOFTWARE\\Selmerix Technology Inc.\\Intellispec", true ) )
						{
							if ( key != null )
								key.SetValue( "SuccessfulStartupTestTime", thisBuild, Microsoft.Win32.RegistryValueKind.QWord );
						}
					}
				}
			}
			catch (Exception e)
			{
				// Handle's result decides whether to rethrow; on a rethrow, EndUseTemporaryIDs
				// below is not reached.
				if ( DefaultExceptionHandler.Handle( e ) )
				{
					throw;
				}
			}
			InspectionBase.EndUseTemporaryIDs();
		}

		/// <summary>
		/// Delegate to run a typed Test
		/// </summary>
		class TestRunner
		{

			private readonly Type m_t;

			public TestRunner( Type t )
			{
				m_t = t;
			}

			public bool test( Selmerix.Localization.Msg.MsgList msgs )
			{
				// Looks up a public method named "test" and invokes it statically with the message
				// list, casting its result to bool.
				System.Reflection.MethodInfo test = m_t.GetMethod( "test" );
				return (bool)test.Invoke( null, new object[] { msgs } );
			}

		}

		/// <summary>
		/// Delegate to run a typed Test
		/// </summary>
		class InspectionTestRunner
		{

			private readonly InspectionClassType m_ict;

			public InspectionTestRunner( InspectionClassType ict )
			{
				m_ict = ict;
			}

			public bool test( Selmerix.Localization.Msg.MsgList msgs )
			{
				// Passes the stored class type and the caller's message list to
				// InspectionBase.RunTests.
				return InspectionBase.RunTests( m_ict, msgs );
			}

		}

		private static void TraceLine( string fmt, params object[] args )
		{
			// Every trace line from the self-tests carries the "Main[Tests]" category.
			DebugOut.TraceLine( "Main[Tests]", fmt, args );
		}
	}
}
