namespace DiscoveryLib
{
   /// <summary>
    /// Used to track the illumination assignments
    /// </summary>
    public class CameraLCBAssignment
    {
        /// <summary>
        /// Indexed [board, strobe, output], giving 4 boards, 4 strobes and 16 outputs. True means
        /// the output is taken or blocked. Indexes outside these bounds throw
        /// IndexOutOfRangeException.
        /// </summary>
        private bool[,,] _AssignedOutputs;

        /// <summary>
        /// Constructor
        /// </summary>
        public CameraLCBAssignment()
        {
            _AssignedOutputs = new bool[4, 4, 16];
        }

        /// <summary>
        /// Returns true if the specified output is available
        /// </summary>
        /// <param name="BoardNumber">board number</param>
        /// <param name="StrobeNumber">Strobe number</param>
        /// <param name="OutputNumber">Output number</param>
        /// <returns>true if the output is avaible, otherwise false</returns>
        public bool OutputIsAvailable(int BoardNumber, int StrobeNumber, int OutputNumber)
        {
            return (!_AssignedOutputs[BoardNumber, StrobeNumber, OutputNumber]);
        }


        /// <summary>
        /// Returns true if any outputs are available on the specified board
        /// </summary>
        /// <param name="BoardNumber">Board number</param>
        /// <returns>true if any outputs are available, otherwise false</returns>
        public bool BoardIsAvailable(int BoardNumber)
        {
            // Returns true as soon as one free output is found on any strobe of the board.
            bool IsAvailable = false;
            for (int s = 0; s < 4; s++)
            {
                for (int o = 0; o < 16; o++)
                {
                    if (!_AssignedOutputs[BoardNumber, s, o])
                    {
                        IsAvailable = true;
                        break;
                    }
                }
                if (IsAvailable)
                {
                    break;
                }
            }
            return IsAvailable;
        }

        /// <summary>
        /// Returns true if any outputs are available on the specified board and strobe
        /// </summary>
        /// <param name="BoardNumber">Board number</param>
        /// <returns>true if any outputs are available, otherwise false</returns>
        public bool StrobeIsAvailable(int BoardNumber, int StrobeNumber)
        {
            bool IsAvailable = false;
            for (int o = 0; o < 16; o++)
            {
                if (!_AssignedOutputs[BoardNumber, StrobeNumber, o])
                {
                    IsAvailable = true;
                    break;
                }
            }
            return IsAvailable;
        }

        /// <summary>
        /// Assigns the specified output
        /// </summary>
        /// <param name="BoardNumber">Board number</param>
        /// <param name="StrobeNumber">Strobe number</param>
        /// <param name="OutputNumber">Output number</param>
        public void AssignOutput(int BoardNumber, int StrobeNumber, int OutputNumber)
        {
            _AssignedOutputs[BoardNumber, StrobeNumber, OutputNumber] = true;
        }

        /// <summary>
        /// Frees up the specified output
        /// </summary>
        /// <param name="BoardNumber">Board number</param>
        /// <param name="StrobeNumber">Strobe number</param>
        /// <param name="OutputNumber">Output number</param>
        public void FreeOutput(int BoardNumber, int StrobeNumber, int OutputNumber)
        {
            _AssignedOutputs[BoardNumber, StrobeNumber, OutputNumber] = false;
        }

        /// <summary>
        /// Called to setup the configuration. Marks all outputs as free then goes through all
        /// camera outputs and assigns each used one
        /// </summary>
        /// <param name="InspectionModule">Inspection module configuration</param>
        public void Setup(InspectionModuleDiscoveryConfiguration InspectionModule)
        {
            // Clears every assignment first, so Setup can be called again without leftovers from a
            // previous module.
            for (int b = 0; b < 4; b++)
            {
                for (int s = 0; s < 4; s++)
                {
                    for (int o = 0; o < 16; o++)
                    {
                        _AssignedOutputs[b, s, o] = false;
                    }
                }
            }

            // Boards beyond the configured count are marked fully taken so the availability checks
            // report them as unusable. For example, 2 boards blocks boards 2 and 3. Zero or fewer
            // boards blocks all four.
            if (InspectionModule.NumberOfLightingControllerBoards < 1)
            {
                BlockUnusedBoard(0);
            }
            if (InspectionModule.NumberOfLightingControllerBoards < 2)
            {
                BlockUnusedBoard(1);
            }
            if (InspectionModule.NumberOfLightingControllerBoards < 3)
            {
                BlockUnusedBoard(2);
            }
            if (InspectionModule.NumberOfLightingControllerBoards < 4)
            {
                BlockUnusedBoard(3);
            }
            // Each sensor's lighting is scanned once per configured board. Each pass assigns only
            // the zones wired to that board.
            if (InspectionModule.NumberOfSensors > 0)
            {
                for (int index = 0; index < InspectionModule.NumberOfSensors; index++)
                {
                    for (int Board = 0; Board < InspectionModule.NumberOfLightingControllerBoards; Board++)
                    {
                        MakeBoardAssignments(InspectionModule.SensorConfiguration[index].CameraLighting, Board);
                    }
                }
            }
        }

        private void BlockUnusedBoard(int BoardNumber)
        {
            for (int s = 0; s < 4; s++)
            {
                for (int o = 0; o < 16; o++)
                {
                    _AssignedOutputs[BoardNumber, s, o] = true;
                }
            }
        }

        private void MakeBoardAssignments(ChromaPulseLib.CameraLightingModule CameraLighting, int BoardNumber)
        {
            // Always checks eight lighting arrays and skips disabled ones. A zone listed twice
            // just sets the same flag again.
            for (int a = 0; a < 8; a++)
            {
                if (CameraLighting.Arrays[a].Enabled)
                {
                    for (int z = 0; z < CameraLighting.Arrays[a].NumberOfActiveZones; z++)
                    {
                        if (CameraLighting.Arrays[a].ZoneBoardNumber[z] == BoardNumber)
                        {
                            AssignOutput(BoardNumber, CameraLighting.Arrays[a].ZoneStrobeNumber[z], CameraLighting.Arrays[a].ZoneOutputNumber[z]);
                        }
                    }
                }
            }
        }
    }
}
