/*
 * Defines two proto3-style protobuf message classes that serialize, parse, compare, merge and
 * clone a few scalar fields, each tagged with an OPCODE_GAME value through MessageId. Writing and
 * size calculation skip any field holding its default (false or 0), so an all-default message
 * encodes to zero bytes, and parsing leaves absent fields at their defaults. CalculateSize must
 * agree byte for byte with WriteTo, because both follow the same field conditions and tag sizes.
 * Each class finds its reflection metadata through a fixed index into
 * GameReflection.Descriptor.MessageTypes.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using Google.Protobuf.WellKnownTypes;
using pb = global::Google.Protobuf;
namespace Pk2Proto {
	[echoserver.Attributes.MessageId(OPCODE_GAME.OpFirstRechargeMsg)]
	public sealed class FirstRechargeMsg : IMessage<FirstRechargeMsg> {
		/// <summary>
		/// One shared parser whose factory makes a fresh empty instance for each parse, which
		/// MergeFrom(CodedInputStream) then fills.
		/// </summary>
		private static readonly pb::MessageParser<FirstRechargeMsg> _parser = new pb::MessageParser<FirstRechargeMsg>(() => new FirstRechargeMsg());
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public static pb::MessageParser<FirstRechargeMsg> Parser {
			get { return _parser; }
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public FirstRechargeMsg() {
		}
		/// <summary>
		/// Copies the single value-type field, so the copy shares no state with other; Clone relies
		/// on this.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public FirstRechargeMsg(FirstRechargeMsg other) : this() {
			sucess_ = other.sucess_;
		}
		public const int SucessFieldNumber = 1;
		private bool sucess_;
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public bool Sucess {
			get {
				return sucess_;
			}
			set {
				sucess_ = value;
			}
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public override bool Equals(object other) {
			return Equals(other as FirstRechargeMsg);
		}
		/// <summary>
		/// Compares field by field after the null and identity shortcuts, so two default instances
		/// are equal.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public bool Equals(FirstRechargeMsg other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}
			if (ReferenceEquals(other, this)) {
				return true;
			}
			if (Sucess != other.Sucess) {
				return false;
			}
			return true;
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public override int GetHashCode() {
			// Starts at 1 and XORs in only non-default fields, so a default message hashes to 1
			// and equal messages hash alike.
			int hash = 1;
			if (Sucess != false) {
				hash ^= Sucess.GetHashCode();
			}
			return hash;
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public override string ToString() {
			return JsonFormatter.ToDiagnosticString(this);
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public void WriteTo(pb::CodedOutputStream output) {
			if (Sucess != false) {
				// Tag 8 is (field 1 << 3) | wire type 0 (varint), and it is written before the
				// bool's single byte.
				output.WriteRawTag(8);
				output.WriteBool(Sucess);
			}
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public int CalculateSize() {
			int size = 0;
			if (Sucess != false) {
				// One tag byte plus one byte for true gives 2; false writes nothing and adds 0.
				size += 1 + 1;
			}
			return size;
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public void MergeFrom(FirstRechargeMsg other) {
			// A null source is ignored rather than throwing.
			if (other == null) {
				return;
			}
			// Only a true value is copied, so merging cannot reset Sucess from true back to false.
			if (other.Sucess != false) {
				Sucess = other.Sucess;
			}
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public void MergeFrom(pb::CodedInputStream input) {
			uint tag;
			// ReadTag returns 0 at the end of input, which ends the loop. If field 1 appears more
			// than once, the last value read wins.
			while ((tag = input.ReadTag()) != 0) {
				switch(tag) {
				default:
					// Unknown tags are skipped and not kept, so a round trip drops any field this
					// class does not declare.
					input.SkipLastField();
					break;
				case 8: {
					Sucess = input.ReadBool();
					break;
				}
				}
			}
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public static MessageDescriptor Descriptor {
			// Index 264 must match this message's position in the game descriptor's message list.
			// If the message order changes without this index being updated, the class is bound to
			// the wrong descriptor.
			get { return GameReflection.Descriptor.MessageTypes[264]; }
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		MessageDescriptor IMessage.Descriptor {
			get { return Descriptor; }
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public FirstRechargeMsg Clone() {
			return new FirstRechargeMsg(this);
		}
	}
	/// <summary>
	/// Carries a player id, a diamond amount and a flag as uint32, int32 and bool fields 1 to 3,
	/// all following the same default-skipping rules.
	/// </summary>
	[echoserver.Attributes.MessageId(OPCODE_GAME.OpRefreshAdscard)]
	public sealed class RemoveAdsReward : IMessage<RemoveAdsReward> {
		private static readonly pb::MessageParser<RemoveAdsReward> _parser = new pb::MessageParser<RemoveAdsReward>(() => new RemoveAdsReward());
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public static pb::MessageParser<RemoveAdsReward> Parser {
			get { return _parser; }
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public RemoveAdsReward() {
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public RemoveAdsReward(RemoveAdsReward other) : this() {
			playerid_ = other.playerid_;
			diamond_ = other.diamond_;
			removeadscard_ = other.removeadscard_;
		}
		public const int PlayeridFieldNumber = 1;
		private uint playerid_;
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public uint Playerid {
			get {
				return playerid_;
			}
			set {
				playerid_ = value;
			}
		}
		public const int DiamondFieldNumber = 2;
		private int diamond_;
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public int Diamond {
			get {
				return diamond_;
			}
			set {
				diamond_ = value;
			}
		}
		public const int RemoveadscardFieldNumber = 3;
		private bool removeadscard_;
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public bool Removeadscard {
			get {
				return removeadscard_;
			}
			set {
				removeadscard_ = value;
			}
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public override bool Equals(object other) {
			return Equals(other as RemoveAdsReward);
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public bool Equals(RemoveAdsReward other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}
			if (ReferenceEquals(other, this)) {
				return true;
			}
			if (Playerid != other.Playerid) {
				return false;
			}
			if (Diamond != other.Diamond) {
				return false;
			}
			if (Removeadscard != other.Removeadscard) {
				return false;
			}
			return true;
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public override int GetHashCode() {
			int hash = 1;
			if (Playerid != 0) {
				hash ^= Playerid.GetHashCode();
			}
			if (Diamond != 0) {
				hash ^= Diamond.GetHashCode();
			}
			if (Removeadscard != false) {
				hash ^= Removeadscard.GetHashCode();
			}
			return hash;
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public override string ToString() {
			return JsonFormatter.ToDiagnosticString(this);
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public void WriteTo(pb::CodedOutputStream output) {
			if (Playerid != 0) {
				output.WriteRawTag(8);
				output.WriteUInt32(Playerid);
			}
			if (Diamond != 0) {
				// Tags 16 and 24 are fields 2 and 3 with varint wire type: 2 << 3 = 16 and 3 << 3
				// = 24.
				output.WriteRawTag(16);
				output.WriteInt32(Diamond);
			}
			if (Removeadscard != false) {
				output.WriteRawTag(24);
				output.WriteBool(Removeadscard);
			}
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public int CalculateSize() {
			int size = 0;
			if (Playerid != 0) {
				// Varint length grows with magnitude; for example, Playerid 300 needs 2 value
				// bytes plus 1 tag byte, for 3 in total.
				size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Playerid);
			}
			if (Diamond != 0) {
				// ComputeInt32Size counts a negative Diamond as a sign-extended 10-byte varint, so
				// -1 costs 1 + 10 = 11 bytes.
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(Diamond);
			}
			if (Removeadscard != false) {
				size += 1 + 1;
			}
			return size;
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public void MergeFrom(RemoveAdsReward other) {
			if (other == null) {
				return;
			}
			// Each field merges on its own, and a zero or false in other leaves this instance's
			// value unchanged.
			if (other.Playerid != 0) {
				Playerid = other.Playerid;
			}
			if (other.Diamond != 0) {
				Diamond = other.Diamond;
			}
			if (other.Removeadscard != false) {
				Removeadscard = other.Removeadscard;
			}
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public void MergeFrom(pb::CodedInputStream input) {
			uint tag;
			while ((tag = input.ReadTag()) != 0) {
				switch(tag) {
				default:
					input.SkipLastField();
					break;
				case 8: {
					Playerid = input.ReadUInt32();
					break;
				}
				case 16: {
					Diamond = input.ReadInt32();
					break;
				}
				case 24: {
					Removeadscard = input.ReadBool();
					break;
				}
				}
			}
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public static MessageDescriptor Descriptor {
			get { return GameReflection.Descriptor.MessageTypes[265]; }
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		MessageDescriptor IMessage.Descriptor {
			get { return Descriptor; }
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public RemoveAdsReward Clone() {
			return new RemoveAdsReward(this);
		}
	}
}
