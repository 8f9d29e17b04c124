/*
 * Tracks which lighting outputs are taken, as a grid of true/false flags indexed by board (4),
 * strobe (4 per board) and output (16 per strobe). Setup clears the grid, marks every output on
 * boards beyond the module's board count as taken, then marks the outputs used by each sensor's
 * enabled lighting zones. Callers then ask whether a single output, a strobe or a whole board
 * still has a free output, and claim or release outputs with AssignOutput and FreeOutput. No index
 * is range-checked here, so an index outside the grid makes the array throw
 * IndexOutOfRangeException.
 */
using System;

using ChromaPulseLib;

namespace DiscoveryLib {
	public class CameraLCBAssignment
	{
		private const Int32 NumberOfLightingControllerBoards = 4;
		private const Int32 NumberOfStrobesPerLightingControllerBoard = 4;
		private const Int32 NumberOfOutputsPerStrobe = 16;
		private const Int32 NumberOfLightingAssembliesPerCameraLightingModule = 8;

		//	_AssignedOutputs[ BoardNumber, StrobeNumber, OutputNumber ];
		private Boolean[ , , ] _AssignedOutputs;

		/// <summary>
		/// Every flag starts false, meaning all 256 outputs are free until Setup or AssignOutput
		/// marks them.
		/// </summary>
		public CameraLCBAssignment()
		{
			_AssignedOutputs = new Boolean[ NumberOfLightingControllerBoards,
													  NumberOfStrobesPerLightingControllerBoard, 
													  NumberOfOutputsPerStrobe ];
		}

		public Boolean OutputIsAvailable( Int32 BoardNumber, Int32 StrobeNumber, Int32 OutputNumber )
		{
			return( !_AssignedOutputs[ BoardNumber, StrobeNumber, OutputNumber ] );
		}

		/// <summary>
		/// A board is available if even one of its 64 outputs is free; the inner break leaves only
		/// the output loop, so the Available check after it is what ends the strobe loop too.
		/// </summary>
		public Boolean BoardIsAvailable( Int32 BoardNumber )
		{
			Boolean Available = false;

			for( Int32 Strobe = 0; Strobe < NumberOfStrobesPerLightingControllerBoard; Strobe++ )
			{
				for( Int32 Output = 0; Output < NumberOfOutputsPerStrobe; Output++ )
				{
					if( !_AssignedOutputs[ BoardNumber, Strobe, Output ] )
					{
						Available = true;
						break;
					}
				}

				if( Available )
					break;
			}

			return( Available );
		}

		/// <summary>
		/// True if at least one of the strobe's 16 outputs is still false.
		/// </summary>
		public Boolean StrobeIsAvailable( Int32 BoardNumber, Int32 StrobeNumber )
		{
			Boolean Available = false;

			for( Int32 Output = 0; Output < NumberOfOutputsPerStrobe; Output++ )
			{
				if( !_AssignedOutputs[ BoardNumber, StrobeNumber, Output ] )
				{
					Available = true;
					break;
				}
			}

			return( Available );
		}

		public void AssignOutput( Int32 BoardNumber, Int32 StrobeNumber, Int32 OutputNumber )
		{
			_AssignedOutputs[ BoardNumber, StrobeNumber, OutputNumber ] = true;
		}

		public void FreeOutput( Int32 BoardNumber, Int32 StrobeNumber, Int32 OutputNumber )
		{
			_AssignedOutputs[ BoardNumber, StrobeNumber, OutputNumber ] = false;
		}

		public void Setup( InspectionModuleDiscoveryConfiguration InspectionModule )
		{
			// Clearing first makes Setup repeatable: assignments from an earlier module do not
			// carry over.
			for( Int32 Brd = 0; Brd < NumberOfLightingControllerBoards; Brd++ ) {
				for( Int32 Strb = 0; Strb < NumberOfStrobesPerLightingControllerBoard; Strb++ ) {
					for( Int32 Otpt = 0; Otpt < NumberOfOutputsPerStrobe; Otpt++ ) {
						_AssignedOutputs[ Brd, Strb, Otpt ] = false;
					}
				}
			}

			// Boards at or above the configured count are fully blocked, e.g. a count of 2 blocks
			// boards 2 and 3, so the availability checks never offer them.
			if( InspectionModule.NumberOfLightingControllerBoards < 1 )
			{
				BlockUnusedBoard( 0 );
			}

			if( InspectionModule.NumberOfLightingControllerBoards < 2 )
			{
				BlockUnusedBoard( 1 );
			}

			if( InspectionModule.NumberOfLightingControllerBoards < 3 )
			{
				BlockUnusedBoard( 2 );
			}

			if( InspectionModule.NumberOfLightingControllerBoards < 4 )
			{
				BlockUnusedBoard( 3 );
			}

			// Each sensor's lighting is scanned once per board in use; zones on boards that were
			// blocked above are never assigned here, since Brd stays below the configured count.
			if( InspectionModule.NumberOfSensors > 0 )
			{
				for( Int32 Sensor = 0; Sensor < InspectionModule.NumberOfSensors; Sensor++ )
				{
					for( Int32 Brd = 0; Brd < InspectionModule.NumberOfLightingControllerBoards; Brd++ )
					{
						MakeBoardAssignments( InspectionModule.SensorConfiguration[ Sensor ].CameraLighting, Brd );
					}
				}
			}
		}

		private void BlockUnusedBoard( Int32 BoardNumber )
		{
			for( Int32 Strobe = 0; Strobe < NumberOfStrobesPerLightingControllerBoard; Strobe++ )
			{
				for( Int32 Output = 0; Output < NumberOfOutputsPerStrobe; Output++ )
				{
					_AssignedOutputs[ BoardNumber, Strobe, Output ] = true;
				}
			}
		}

		/// <summary>
		/// Marks the output of each active zone on the given board, taken from the enabled arrays
		/// among the first eight; zones on other boards are left for their own pass.
		/// </summary>
		private void MakeBoardAssignments( CameraLightingModule CameraLighting, Int32 BoardNumber )
		{
			for( Int32 ArrayIndex = 0; ArrayIndex < NumberOfLightingAssembliesPerCameraLightingModule; ArrayIndex++ )
			{
				if( CameraLighting.Arrays[ ArrayIndex ].Enabled ) {
					// Only the first NumberOfActiveZones entries of the zone arrays are read.
					for( Int32 Zone = 0; Zone < CameraLighting.Arrays[ ArrayIndex ].NumberOfActiveZones; Zone++ ) {
						if( CameraLighting.Arrays[ ArrayIndex ].ZoneBoardNumber[ Zone ] == BoardNumber ) {
							AssignOutput( BoardNumber, CameraLighting.Arrays[ ArrayIndex ].ZoneStrobeNumber[ Zone ], CameraLighting.Arrays[ ArrayIndex ].ZoneOutputNumber[ Zone ] );
						}
					}
				}
			}			
		}
	}
}
