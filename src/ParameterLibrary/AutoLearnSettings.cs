/*
 * Gathers the auto-learn configuration: an enabled flag, three int-valued LimitedNumber2 counts,
 * and several trigger and config objects that it creates, copies, snapshots and repairs. Each
 * serialization hook is forwarded to five children in one fixed order. The two part counts are
 * persisted through SerializedIntValue holders, each carrying a value and its limits. saveState
 * and restoreState build and read an ordered list of twelve child states, so the two methods must
 * stay aligned. CreateMissingFieldsOrProperties fills null counts with defaults and then asks each
 * child to repair itself.
 */
using System.Collections.Generic;
using InspectionManagerLib.Limits;
using Misc.Attributes;
using Misc.Serialization;
using Misc.StateManagement;
using LimitsLib.Constraints2;
using PSerialization;
using PSerialization.Attributes;
using Selmerix.Localization;
namespace ParameterLibrary
{
	public class AutoLearnSettings : ICanSaveState, ISerializationHandler
	{
		/// <summary>
		/// The three LimitedNumber2 counts are not set here because their field initializers
		/// already supply defaults.
		/// </summary>
		public AutoLearnSettings()
		{
			_Enabled = false;

			_DetectPartChangeConfig = new AutoLearnDetectPartChangeConfig();

			_XIOTrigger = new AutoLearnXIOTrigger();
			_OperatorTrigger = new AutoLearnOperatorTrigger();

			_ConsecutiveFailuresTrigger = new AutoLearnConsecutiveFailuresTrigger();
			_RecentDefectRateTrigger = new AutoLearnRecentDefectRateTrigger();
			_PartIntervalElapsedTrigger = new AutoLearnPartIntervalElapsedTrigger();

			_NoPartsSeenTrigger = new AutoLearnNoPartsSeenTrigger();
			_PartProgramChangedTrigger = new AutoLearnPartProgramChangedTrigger();
		}

		/// <summary>
		/// Each member is rebuilt through its own copy constructor rather than shared by reference.
		/// The serialized holders keep their initializer defaults until the next
		/// OnPreSerialization.
		/// </summary>
		public AutoLearnSettings(AutoLearnSettings src)
		{
			_Enabled = src._Enabled;
			// _MaxConsecutiveTramps is copied here along with the part counts.
			_MaxConsecutiveTramps = new LimitedNumber2(src._MaxConsecutiveTramps);
			_PartCountToLearn = new LimitedNumber2(src._PartCountToLearn);
			_PartCountPerUpdate = new LimitedNumber2(src._PartCountPerUpdate);
			_DetectPartChangeConfig = new AutoLearnDetectPartChangeConfig(src._DetectPartChangeConfig);
			_XIOTrigger = new AutoLearnXIOTrigger( src._XIOTrigger);
			_OperatorTrigger = new AutoLearnOperatorTrigger(src._OperatorTrigger);

			_ConsecutiveFailuresTrigger = new AutoLearnConsecutiveFailuresTrigger(src._ConsecutiveFailuresTrigger);
			_RecentDefectRateTrigger = new AutoLearnRecentDefectRateTrigger(src._RecentDefectRateTrigger);
			_PartIntervalElapsedTrigger = new AutoLearnPartIntervalElapsedTrigger(src._PartIntervalElapsedTrigger);

			_NoPartsSeenTrigger = new AutoLearnNoPartsSeenTrigger(src._NoPartsSeenTrigger);
			_PartProgramChangedTrigger = new AutoLearnPartProgramChangedTrigger(src._PartProgramChangedTrigger);
		}

		[PSerializable]
		[PSerializedAs("Enabled")]
		public bool _Enabled { get; set; }

		/// <summary>
		/// The number of parts to learn, as an int-typed LimitedNumber2. It is persisted through
		/// m_serializedPartCountToLearn, not directly.
		/// </summary>
		public LimitedNumber2 _PartCountToLearn
		{
			get
			{
				return m_partCountToLearn;
			}
			set
			{
				m_partCountToLearn = value;
			}
		}

		/// <summary>
		/// Default: absolute range 1 to 10000, application range 10 to 5000, value 300.
		/// </summary>
		private static LimitedNumber2 CreateDefaultPartCountToLearn()
		{
			var limits = new ParameterScalarDefaults(ParameterScalarDefaults.MakeGarbage())
			{
				_AbsoluteMin = 1,
				_AbsoluteMax = 10000,
				_AppsMin = 10,
				_AppsMax = 5000,
				_Value = 300,
			};
			return new LimitedNumber2(limits, typeof(int));
		}


		/// <summary>
		/// The initializer gives the same defaults as CreateDefaultPartCountToLearn (value 300,
		/// same bounds) in serialized form.
		/// </summary>
		[PSerializable]
		[PSerializedAs("PartCountToLearn")]
		SerializedIntValue m_serializedPartCountToLearn = new SerializedIntValue(SerializedIntValue.CreateToRealizeDefaultPartCountToLearn);

		/// <summary>
		/// A serializable pair of an int value and its limits. The constructor argument selects the
		/// default set: 0 for part count to learn, 1 for part count per update. Any other number
		/// leaves Value at 0 and AppsLimits null.
		/// </summary>
		private class SerializedIntValue
		{
			public const int CreateToRealizeDefaultPartCountToLearn = 0;
			public const int CreateToRealizeDefaultPartCountPerUpdate = 1;

			[PSerializable]
			[PXmlFormatting(SingleLine= true)]
			public int Value;

			[PSerializable]
			public ParameterLimits AppsLimits;

			public SerializedIntValue(int whichValue)
			{
				if (whichValue == CreateToRealizeDefaultPartCountToLearn)
				{
					Value = 300;
					AppsLimits = CreateDefaultPartCountToLearnLimits();
				}
				else if (whichValue == CreateToRealizeDefaultPartCountPerUpdate)
				{
					Value = 100;
					AppsLimits = CreateDefaultPartCountPerUpdateLimits();
				}
			}

			private static ParameterLimits CreateDefaultPartCountToLearnLimits()
			{
				var limits = ParameterLimits.MakeGarbage();
				limits._AllowAutoAdjust = false;
				limits._AbsoluteMin = 1;
				limits._AbsoluteMax = 10000;
				limits._AppsMin = 10;
				limits._AppsMax = 5000;
				return limits;
			}

			private static ParameterLimits CreateDefaultPartCountPerUpdateLimits()
			{
				var limits = ParameterLimits.MakeGarbage();
				limits._AllowAutoAdjust = false;
				limits._AbsoluteMin = 1;
				limits._AbsoluteMax = 1000;
				limits._AppsMin = 1;
				limits._AppsMax = 200;
				return limits;
			}
		}

		/// <summary>
		/// Forwards the hook to the five participating children, then copies each count's current
		/// value and limits into its holder. ExtractLimits writes into the AppsLimits object the
		/// holder already has.
		/// </summary>
		void ISerializationHandler.OnPreSerialization()
		{
			((ISerializationHandler)_ConsecutiveFailuresTrigger).OnPreSerialization();
			((ISerializationHandler)_DetectPartChangeConfig).OnPreSerialization();
			((ISerializationHandler)_NoPartsSeenTrigger).OnPreSerialization();
			((ISerializationHandler)_PartIntervalElapsedTrigger).OnPreSerialization();
			((ISerializationHandler)_RecentDefectRateTrigger).OnPreSerialization();

			// The cast drops any fractional part. Both counts are created as int-typed numbers.
			m_serializedPartCountToLearn.Value = (int)_PartCountToLearn._PValue;
			_PartCountToLearn.ExtractLimits(m_serializedPartCountToLearn.AppsLimits);

			m_serializedPartCountPerUpdate.Value = (int)_PartCountPerUpdate._PValue;
			_PartCountPerUpdate.ExtractLimits(m_serializedPartCountPerUpdate.AppsLimits);
		}

		/// <summary>
		/// Children are handled first, in the same order as the other hooks. A holder left null by
		/// reading is replaced by its default. For example, a null PartCountToLearn holder restores
		/// 300 with limits 1 to 10000 and 10 to 5000.
		/// </summary>
		void ISerializationHandler.OnPostDeSerialization()
		{
			((ISerializationHandler)_ConsecutiveFailuresTrigger).OnPostDeSerialization();
			((ISerializationHandler)_DetectPartChangeConfig).OnPostDeSerialization();
			((ISerializationHandler)_NoPartsSeenTrigger).OnPostDeSerialization();
			((ISerializationHandler)_PartIntervalElapsedTrigger).OnPostDeSerialization();
			((ISerializationHandler)_RecentDefectRateTrigger).OnPostDeSerialization();


			if (m_serializedPartCountToLearn == null)
			{
				m_serializedPartCountToLearn = new SerializedIntValue(SerializedIntValue.CreateToRealizeDefaultPartCountToLearn);
			}
			_PartCountToLearn._Value = m_serializedPartCountToLearn.Value;
			_PartCountToLearn.SetLimits(m_serializedPartCountToLearn.AppsLimits);

			if (m_serializedPartCountPerUpdate == null)
			{
				m_serializedPartCountPerUpdate = new SerializedIntValue(SerializedIntValue.CreateToRealizeDefaultPartCountPerUpdate);
			}
			_PartCountPerUpdate._Value = m_serializedPartCountPerUpdate.Value;
			_PartCountPerUpdate.SetLimits(m_serializedPartCountPerUpdate.AppsLimits);
		}


		/// <summary>
		/// Persisted under PartCountPerUpdate. The initializer gives the same defaults as
		/// CreateDefaultPartCountPerUpdate: value 100, absolute 1 to 1000, application 1 to 200.
		/// </summary>
		[PSerializable]
		[PSerializedAs("PartCountPerUpdate")]
		SerializedIntValue m_serializedPartCountPerUpdate = new SerializedIntValue(SerializedIntValue.CreateToRealizeDefaultPartCountPerUpdate);

		public LimitedNumber2 _PartCountPerUpdate
		{
			get
			{
				return m_partCountPerUpdate;
			}
			set
			{
				m_partCountPerUpdate = value;
			}
		}

		/// <summary>
		/// Default: absolute range 1 to 1000, application range 1 to 200, value 100.
		/// </summary>
		private static LimitedNumber2 CreateDefaultPartCountPerUpdate()
		{
			var limits = new ParameterScalarDefaults(ParameterScalarDefaults.MakeGarbage())
			{
				_AbsoluteMin = 1,
				_AbsoluteMax = 1000,
				_AppsMin = 1,
				_AppsMax = 200,
				_Value = 100,
			};
			return new LimitedNumber2(limits, typeof(int));
		}
		LimitedNumber2 m_partCountToLearn = CreateDefaultPartCountToLearn();
		LimitedNumber2 m_partCountPerUpdate = CreateDefaultPartCountPerUpdate();

		
		/// <summary>
		/// This count has no serialized holder. Only the copy constructor, saveState, restoreState
		/// and CreateMissingFieldsOrProperties carry it.
		/// </summary>
		public LimitedNumber2 _MaxConsecutiveTramps
		{
			get
			{
				return m_maxConsecutiveTramps;
			}
			set
			{
				m_maxConsecutiveTramps = value;
			}
		}

		/// <summary>
		/// Default: absolute range 2 to 100, application range 5 to 25, value 10.
		/// </summary>
		private static LimitedNumber2 CreateMaxConsecutiveTramps()
		{
			var limits = new ParameterScalarDefaults(ParameterScalarDefaults.MakeGarbage())
			{
				_AbsoluteMin = 2,
				_AbsoluteMax = 100,
				_AppsMin = 5,
				_AppsMax = 25,
				_Value = 10,
			};
			return new LimitedNumber2(limits, typeof(int));
		}
		LimitedNumber2 m_maxConsecutiveTramps = CreateMaxConsecutiveTramps();

		[PSerializable]
		[PSerializedAs("DetectPartChangeConfig")]
		public AutoLearnDetectPartChangeConfig _DetectPartChangeConfig { get; set; }

		#region XIO Config
		/// <summary>
		/// This trigger does not receive the serialization hooks, unlike the five children they are
		/// forwarded to.
		/// </summary>
		[PSerializable]
		[PSerializedAs("ExtendedIOTrigger")]
		public AutoLearnXIOTrigger _XIOTrigger { get; set; }

		#endregion XIO Config



		[PSerializable]
		[PSerializedAs("OperatorTrigger")]
		[ PXmlFormatting( SingleLine = true )]
		public AutoLearnOperatorTrigger _OperatorTrigger { get; set; }

		#region saving, loading, integrity checking

		/////////////////////////////////////////////////////////////////////////////

		SavedState ICanSaveState.saveState(SavedState.Mode mode)
		{
			// Twelve children go in a fixed order, and restoreState reads them back by position.
			// Adding or moving a member means changing both methods the same way.
			var chilp = new List<SavedState>();

			chilp.Add(new SavedState<bool>(
				_Enabled,
				mode: mode));

			// Each LimitedNumber2 is saved through its own ICanSaveState implementation rather
			// than as a raw value.
			chilp.Add(((ICanSaveState)_PartCountToLearn).saveState( mode ) );
			chilp.Add(((ICanSaveState)_PartCountPerUpdate).saveState(mode));
			chilp.Add(((ICanSaveState)_MaxConsecutiveTramps).saveState(mode));

			chilp.Add(((ICanSaveState)_DetectPartChangeConfig).saveState( mode ) ) ;

			chilp.Add(((ICanSaveState)_XIOTrigger).saveState(mode));

			chilp.Add(((ICanSaveState)_OperatorTrigger).saveState(mode));

			chilp.Add(((ICanSaveState)_ConsecutiveFailuresTrigger).saveState(mode));
			chilp.Add(((ICanSaveState)_RecentDefectRateTrigger).saveState(mode));
			chilp.Add(((ICanSaveState)_PartIntervalElapsedTrigger).saveState(mode));

			chilp.Add(((ICanSaveState)_NoPartsSeenTrigger).saveState(mode));
			chilp.Add(((ICanSaveState)_PartProgramChangedTrigger).saveState(mode));

			// The wrapper has no value of its own; restoreState uses only its child list.
			return new SavedState<AutoLearnXIOTrigger>
				(
				value: null,
				children: chilp,
				mode: mode
				);
		}
		void ICanSaveState.restoreState(SavedState saved)
		{
			// cidx walks the child list in saveState's order. A list with another layout breaks a
			// cast or a lookup.
			int cidx = 0;
			_Enabled = ((SavedState<bool>)saved._ChildStates[cidx++])._InstanceState;
			((ICanSaveState)_PartCountToLearn).restoreState(saved._ChildStates[cidx++]);
			((ICanSaveState)_PartCountPerUpdate).restoreState(saved._ChildStates[cidx++]);
			((ICanSaveState)_MaxConsecutiveTramps).restoreState(saved._ChildStates[cidx++]);
			((ICanSaveState)_DetectPartChangeConfig).restoreState(saved._ChildStates[cidx++]);
			((ICanSaveState)_XIOTrigger).restoreState(saved._ChildStates[cidx++]);
			((ICanSaveState)_OperatorTrigger).restoreState(saved._ChildStates[cidx++]);

			((ICanSaveState)_ConsecutiveFailuresTrigger).restoreState(saved._ChildStates[cidx++]);
			((ICanSaveState)_RecentDefectRateTrigger).restoreState(saved._ChildStates[cidx++]);
			((ICanSaveState)_PartIntervalElapsedTrigger).restoreState(saved._ChildStates[cidx++]);

			((ICanSaveState)_NoPartsSeenTrigger).restoreState(saved._ChildStates[cidx++]);
			((ICanSaveState)_PartProgramChangedTrigger).restoreState(saved._ChildStates[cidx++]);
		}

		/// <summary>
		/// The trigger and config members must be non-null because their repair methods are called
		/// directly. Only the three counts are recreated when null.
		/// </summary>
		public void CreateMissingFieldsOrProperties()
		{
			if (null == _PartCountToLearn)
			{
				_PartCountToLearn = CreateDefaultPartCountToLearn();
			}
			if (null == _PartCountPerUpdate) 
			{
				_PartCountPerUpdate = CreateDefaultPartCountPerUpdate();
			}
			if (null == _MaxConsecutiveTramps)
			{
				_MaxConsecutiveTramps = CreateMaxConsecutiveTramps();
			}
			_DetectPartChangeConfig.CreateMissingFieldsOrProperties();
			_XIOTrigger.CreateMissingFieldsOrProperties();
			_OperatorTrigger.CreateMissingFieldsOrProperties();

			_ConsecutiveFailuresTrigger.CreateMissingFieldsOrProperties();
			_RecentDefectRateTrigger.CreateMissingFieldsOrProperties();
			_PartIntervalElapsedTrigger.CreateMissingFieldsOrProperties();
			
			_NoPartsSeenTrigger.CreateMissingFieldsOrProperties();
			_PartProgramChangedTrigger.CreateMissingFieldsOrProperties();

			// This runs after the XIO trigger has repaired itself. It sets the bit dialog title
			// from a localized caption each time this method runs.
			_XIOTrigger._Bits._DialogTitle = Msg.F(Str.Extended_I_O_Bits.Caption);
		}
		#endregion

		#region ISerializationHandler

		/// <summary>
		/// Forwarded to the same five children as the other hooks. The settings object itself has
		/// nothing to finish after writing.
		/// </summary>
		void ISerializationHandler.OnPostSerialization()
		{
			((ISerializationHandler)_ConsecutiveFailuresTrigger).OnPostSerialization();
			((ISerializationHandler)_DetectPartChangeConfig).OnPostSerialization();
			((ISerializationHandler)_NoPartsSeenTrigger).OnPostSerialization();
			((ISerializationHandler)_PartIntervalElapsedTrigger).OnPostSerialization();
			((ISerializationHandler)_RecentDefectRateTrigger).OnPostSerialization();
		}
		/// <summary>
		/// Only forwarded here; the holders are checked for null later, in OnPostDeSerialization.
		/// </summary>
		void ISerializationHandler.OnPreDeSerialization()
		{
			((ISerializationHandler)_ConsecutiveFailuresTrigger).OnPreDeSerialization();
			((ISerializationHandler)_DetectPartChangeConfig).OnPreDeSerialization();
			((ISerializationHandler)_NoPartsSeenTrigger).OnPreDeSerialization();
			((ISerializationHandler)_PartIntervalElapsedTrigger).OnPreDeSerialization();
			((ISerializationHandler)_RecentDefectRateTrigger).OnPreDeSerialization();
		}
		#endregion ISerializationHandler

		/// <summary>
		/// Returns an empty string, so this object shows no text wherever it is converted to a
		/// string.
		/// </summary>
		public override string ToString()
		{
			return "";
		}

		/// <summary>
		/// Trigger objects created by both constructors and handled by saveState, restoreState and
		/// CreateMissingFieldsOrProperties. All of them except _PartProgramChangedTrigger also
		/// receive the serialization hooks.
		/// </summary>
		[PSerializable]
		[PSerializedAs("ConsecutiveFailuresTrigger")]
		public AutoLearnConsecutiveFailuresTrigger _ConsecutiveFailuresTrigger { get; set; }

		[PSerializable]
		[PSerializedAs("RecentDefectRateTrigger")]
		public AutoLearnRecentDefectRateTrigger _RecentDefectRateTrigger { get; set; }

		[PSerializable]
		[PSerializedAs("PartIntervalElapsedTrigger")]
		public AutoLearnPartIntervalElapsedTrigger _PartIntervalElapsedTrigger { get; set; }

		[PSerializable]
		[PSerializedAs("NoPartsSeenTrigger")]
		public AutoLearnNoPartsSeenTrigger _NoPartsSeenTrigger { get; set; }

		[PSerializable]
		[PSerializedAs("PartProgramChangedTrigger")]
		public AutoLearnPartProgramChangedTrigger _PartProgramChangedTrigger { get; set; }
	}
}
