/*
 * Defines two protobuf messages, one for opening a chest and one for gaining a chest, with
 * hand-written proto3 wire handling. Each class stores its fields in private slots and sends them
 * through one shared path. WriteTo and CalculateSize both skip any field at its default value, so
 * the two must stay in step. MergeFrom(CodedInputStream) reads the same tags back and fills the
 * fields. The static Parser builds an empty instance and merges the input into it. Clone and the
 * copy constructor give independent copies, and Equals and GetHashCode compare every field.
 */
using System;
using Google.Protobuf;
using Google.Protobuf.Collections;

namespace Pk2Proto
{
	
	/// <summary>
	/// The attribute links this type to the chest-open opcode constant, and the descriptor index
	/// below selects its schema entry; neither is checked against the field layout here.
	/// </summary>
	[echoserver.Attributes.MessageId(OPCODE_GAME.OpChestOpen)]
	public sealed class OpenChestMsg : IMessage<OpenChestMsg> {
		/// <summary>Field number for the "Id" field.</summary>
		public const int IdFieldNumber= 1;
		private uint id_;
		
		
		/// <summary>Field number for the "Pos" field.</summary>
		public const int PosFieldNumber= 2;
		private int pos_;
		
		
		/// <summary>Field number for the "Succeeded" field.</summary>
		public const int SucceededFieldNumber= 3;
		private bool succeeded_;
		
		
		/// <summary>Field number for the "Content" field.</summary>
		public const int ContentFieldNumber= 4;
		/// <summary>
		/// Nested message; null means the field is absent, and is neither written nor hashed.
		/// </summary>
		private ChestContent content_;
		
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public OpenChestMsg() {
			
		}
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public OpenChestMsg(OpenChestMsg other):
			this() {
			id_= other.id_;
			pos_= other.pos_;
			succeeded_= other.succeeded_;
			// Content is cloned rather than shared, so later edits to the copy's nested message do
			// not change the source.
			Content = other.content_ != null? other.Content.Clone(): null;
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public static MessageParser<OpenChestMsg> Parser {
			get { return _parser; }
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public static Google.Protobuf.Reflection.MessageDescriptor Descriptor {
			// The descriptor is looked up by position in the reflection list, so this index must
			// match this message's place in that list.
			get { return GameReflection.Descriptor.MessageTypes[88]; }
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor {
			get { return Descriptor; }
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public OpenChestMsg Clone() {
			return new OpenChestMsg(this);
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public uint Id {
			get { return id_; }
			set {
				id_ = value;
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public int Pos {
			get { return pos_; }
			set {
				pos_ = value;
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public bool Succeeded {
			get { return succeeded_; }
			set {
				succeeded_ = value;
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public ChestContent Content {
			get { return content_; }
			set {
				content_ = value;
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public override bool Equals(object other) {
			// A null argument or one of another type becomes null through `as`, and the typed
			// overload then returns false.
			return Equals(other as OpenChestMsg);
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public bool Equals(OpenChestMsg other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}
			if (ReferenceEquals(other, this)) {
				return true;
			}
			if (Id != other.Id) return false;
			if (Pos != other.Pos) return false;
			if (Succeeded != other.Succeeded) return false;
			// object.Equals is true when both sides are null, false when only one is, and
			// otherwise defers to ChestContent.Equals.
			if (!object.Equals(Content, other.Content)) return false;
			return true;
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public override int GetHashCode() {
			// Starts at 1 and XORs in only non-default fields, so an all-default message hashes to
			// 1, the same fields it would omit on the wire.
			int hash = 1;
			if (Id != 0) hash ^= Id.GetHashCode();
			if (Pos != 0) hash ^= Pos.GetHashCode();
			if (Succeeded != false) hash ^= Succeeded.GetHashCode();
			if (content_ != null) hash ^= Content.GetHashCode();
			return hash;
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public override string ToString() {
			return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public void WriteTo(Google.Protobuf.CodedOutputStream output) {
			// Proto3 rule: zero, false and null are not written, so a reader cannot tell an
			// explicit zero from an absent field.
			if (Id != 0) {
				// Tag is (field number << 3) | wire type: field 1 with varint type 0 gives 8,
				// field 2 gives 16, and field 3 gives 24.
				output.WriteRawTag(8);
				output.WriteUInt32(Id);
			}
			if (Pos != 0) {
				output.WriteRawTag(16);
				output.WriteInt32(Pos);
			}
			if (Succeeded != false) {
				output.WriteRawTag(24);
				output.WriteBool(Succeeded);
			}
			if (content_ != null) {
				// Field 4 uses wire type 2 (length-delimited): (4 << 3) | 2 = 34. WriteMessage
				// writes the nested length before its bytes.
				output.WriteRawTag(34);
				output.WriteMessage(Content);
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public int CalculateSize() {
			int size = 0;
			if (Id != 0) {
				// Each field costs one tag byte, since every tag here is below 128, plus its
				// varint length; for example, Id = 300 gives 1 + 2 = 3 bytes.
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeUInt32Size(Id);
			}
			if (Pos != 0) {
				// A negative Pos is sign-extended to 64 bits as an int32 varint, so it takes 10
				// bytes plus the tag.
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Pos);
			}
			if (Succeeded != false) {
				// A true bool is always one tag byte plus a one-byte varint.
				size += 1 + 1;
			}
			if (content_ != null) {
				// ComputeMessageSize counts the nested body plus its length prefix.
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(Content);
			}
			return size;
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public void MergeFrom(OpenChestMsg other) {
			// A null source is ignored rather than treated as an error.
			if (other == null) {
				return;
			}
			// Only non-default source values overwrite, so merging can never reset a field back to
			// 0 or false.
			if (other.Id != 0) {
				Id = other.Id;
			}
			if (other.Pos != 0) {
				Pos = other.Pos;
			}
			if (other.Succeeded != false) {
				Succeeded = other.Succeeded;
			}
			if (other.content_ != null) {
				// The nested message is merged field by field into an existing or fresh
				// ChestContent instead of being replaced, so fields set only on this side survive.
				if (content_ == null) {
					content_ = new ChestContent();
				}
				Content.MergeFrom(other.Content);
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public void MergeFrom(Google.Protobuf.CodedInputStream input) {
			uint tag;
			// ReadTag returns 0 at the end of the input or current limit, which ends the loop.
			while ((tag = input.ReadTag()) != 0) {
				switch(tag) {
				default:
					// Unrecognised tags are skipped and not kept, so a re-serialised message drops
					// them.
					input.SkipLastField();
					break;
				case 8: {
					Id = input.ReadUInt32();
					break;
				}
				case 16: {
					Pos = input.ReadInt32();
					break;
				}
				case 24: {
					Succeeded = input.ReadBool();
					break;
				}
				case 34: {
					// A repeated field-4 entry in the input merges into the same ChestContent,
					// matching protobuf's rule for embedded messages.
					if (content_ == null) {
						content_ = new ChestContent();
					}
					input.ReadMessage(content_);
					break;
				}
				}
			}
		}
		
		/// <summary>
		/// The factory gives each parse a fresh empty instance for MergeFrom to fill.
		/// </summary>
		private static readonly MessageParser<OpenChestMsg> _parser = new MessageParser<OpenChestMsg>(() => new OpenChestMsg());
	
	}
	
	/// <summary>
	/// Has the same first three fields as OpenChestMsg but no field 4; its extra fields are
	/// numbered 5 through 8.
	/// </summary>
	[echoserver.Attributes.MessageId(OPCODE_GAME.OpChestGain)]
	public sealed class GainChestMsg : IMessage<GainChestMsg> {
		/// <summary>Field number for the "Id" field.</summary>
		public const int IdFieldNumber= 1;
		private uint id_;
		
		
		/// <summary>Field number for the "Pos" field.</summary>
		public const int PosFieldNumber= 2;
		private int pos_;
		
		
		/// <summary>Field number for the "Succeeded" field.</summary>
		public const int SucceededFieldNumber= 3;
		private bool succeeded_;
		
		
		/// <summary>Field number for the "FreeOpenedCount" field.</summary>
		public const int FreeOpenedCountFieldNumber= 5;
		private int freeOpenedCount_;
		
		
		/// <summary>Field number for the "FreeLastTime" field.</summary>
		public const int FreeLastTimeFieldNumber= 6;
		/// <summary>
		/// The only 64-bit field; it is written with int64 varint encoding.
		/// </summary>
		private long freeLastTime_;
		
		
		/// <summary>Field number for the "FreeOwnedCount" field.</summary>
		public const int FreeOwnedCountFieldNumber= 7;
		private int freeOwnedCount_;
		
		
		/// <summary>Field number for the "GuideOpenedCount" field.</summary>
		public const int GuideOpenedCountFieldNumber= 8;
		private int guideOpenedCount_;
		
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public GainChestMsg() {
			
		}
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public GainChestMsg(GainChestMsg other):
			this() {
			id_= other.id_;
			pos_= other.pos_;
			succeeded_= other.succeeded_;
			freeOpenedCount_= other.freeOpenedCount_;
			freeLastTime_= other.freeLastTime_;
			freeOwnedCount_= other.freeOwnedCount_;
			// All fields are value types, so plain assignment already gives an independent copy.
			guideOpenedCount_= other.guideOpenedCount_;
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public static MessageParser<GainChestMsg> Parser {
			get { return _parser; }
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public static Google.Protobuf.Reflection.MessageDescriptor Descriptor {
			// Index into the same reflection list used by OpenChestMsg; it must match this type's
			// position.
			get { return GameReflection.Descriptor.MessageTypes[89]; }
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor {
			get { return Descriptor; }
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public GainChestMsg Clone() {
			return new GainChestMsg(this);
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public uint Id {
			get { return id_; }
			set {
				id_ = value;
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public int Pos {
			get { return pos_; }
			set {
				pos_ = value;
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public bool Succeeded {
			get { return succeeded_; }
			set {
				succeeded_ = value;
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public int FreeOpenedCount {
			get { return freeOpenedCount_; }
			set {
				freeOpenedCount_ = value;
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public long FreeLastTime {
			get { return freeLastTime_; }
			set {
				freeLastTime_ = value;
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public int FreeOwnedCount {
			get { return freeOwnedCount_; }
			set {
				freeOwnedCount_ = value;
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public int GuideOpenedCount {
			get { return guideOpenedCount_; }
			set {
				guideOpenedCount_ = value;
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public override bool Equals(object other) {
			return Equals(other as GainChestMsg);
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public bool Equals(GainChestMsg other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}
			if (ReferenceEquals(other, this)) {
				return true;
			}
			if (Id != other.Id) return false;
			if (Pos != other.Pos) return false;
			if (Succeeded != other.Succeeded) return false;
			if (FreeOpenedCount != other.FreeOpenedCount) return false;
			if (FreeLastTime != other.FreeLastTime) return false;
			if (FreeOwnedCount != other.FreeOwnedCount) return false;
			if (GuideOpenedCount != other.GuideOpenedCount) return false;
			return true;
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public override int GetHashCode() {
			int hash = 1;
			if (Id != 0) hash ^= Id.GetHashCode();
			if (Pos != 0) hash ^= Pos.GetHashCode();
			if (Succeeded != false) hash ^= Succeeded.GetHashCode();
			if (FreeOpenedCount != 0) hash ^= FreeOpenedCount.GetHashCode();
			// The 0L comparison keeps the long from being narrowed; long.GetHashCode folds the
			// high and low 32 bits together.
			if (FreeLastTime != 0L) hash ^= FreeLastTime.GetHashCode();
			if (FreeOwnedCount != 0) hash ^= FreeOwnedCount.GetHashCode();
			if (GuideOpenedCount != 0) hash ^= GuideOpenedCount.GetHashCode();
			return hash;
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public override string ToString() {
			return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public void WriteTo(Google.Protobuf.CodedOutputStream output) {
			if (Id != 0) {
				output.WriteRawTag(8);
				output.WriteUInt32(Id);
			}
			if (Pos != 0) {
				output.WriteRawTag(16);
				output.WriteInt32(Pos);
			}
			if (Succeeded != false) {
				output.WriteRawTag(24);
				output.WriteBool(Succeeded);
			}
			if (FreeOpenedCount != 0) {
				// Field 5 varint: (5 << 3) | 0 = 40. Tags 48, 56 and 64 follow for fields 6, 7 and
				// 8.
				output.WriteRawTag(40);
				output.WriteInt32(FreeOpenedCount);
			}
			if (FreeLastTime != 0L) {
				output.WriteRawTag(48);
				output.WriteInt64(FreeLastTime);
			}
			if (FreeOwnedCount != 0) {
				output.WriteRawTag(56);
				output.WriteInt32(FreeOwnedCount);
			}
			if (GuideOpenedCount != 0) {
				output.WriteRawTag(64);
				output.WriteInt32(GuideOpenedCount);
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public int CalculateSize() {
			int size = 0;
			if (Id != 0) {
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeUInt32Size(Id);
			}
			if (Pos != 0) {
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Pos);
			}
			if (Succeeded != false) {
				size += 1 + 1;
			}
			if (FreeOpenedCount != 0) {
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(FreeOpenedCount);
			}
			if (FreeLastTime != 0L) {
				// A large FreeLastTime, for example 1,000,000,000,000, needs a 6-byte varint, so
				// this entry costs 7 bytes.
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(FreeLastTime);
			}
			if (FreeOwnedCount != 0) {
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(FreeOwnedCount);
			}
			if (GuideOpenedCount != 0) {
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(GuideOpenedCount);
			}
			return size;
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public void MergeFrom(GainChestMsg other) {
			if (other == null) {
				return;
			}
			// As in OpenChestMsg, zero-valued counters in the source leave this message's values
			// in place instead of clearing them.
			if (other.Id != 0) {
				Id = other.Id;
			}
			if (other.Pos != 0) {
				Pos = other.Pos;
			}
			if (other.Succeeded != false) {
				Succeeded = other.Succeeded;
			}
			if (other.FreeOpenedCount != 0) {
				FreeOpenedCount = other.FreeOpenedCount;
			}
			if (other.FreeLastTime != 0L) {
				FreeLastTime = other.FreeLastTime;
			}
			if (other.FreeOwnedCount != 0) {
				FreeOwnedCount = other.FreeOwnedCount;
			}
			if (other.GuideOpenedCount != 0) {
				GuideOpenedCount = other.GuideOpenedCount;
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public void MergeFrom(Google.Protobuf.CodedInputStream input) {
			uint tag;
			while ((tag = input.ReadTag()) != 0) {
				switch(tag) {
				default:
					// No case handles tag 34, so OpenChestMsg bytes parsed here lose their Content
					// but keep fields 1 to 3.
					input.SkipLastField();
					break;
				case 8: {
					Id = input.ReadUInt32();
					break;
				}
				case 16: {
					Pos = input.ReadInt32();
					break;
				}
				case 24: {
					Succeeded = input.ReadBool();
					break;
				}
				case 40: {
					FreeOpenedCount = input.ReadInt32();
					break;
				}
				case 48: {
					FreeLastTime = input.ReadInt64();
					break;
				}
				case 56: {
					FreeOwnedCount = input.ReadInt32();
					break;
				}
				case 64: {
					GuideOpenedCount = input.ReadInt32();
					break;
				}
				}
			}
		}
		
		/// <summary>
		/// Static parser shared by all callers; it holds no per-parse state beyond the factory.
		/// </summary>
		private static readonly MessageParser<GainChestMsg> _parser = new MessageParser<GainChestMsg>(() => new GainChestMsg());
	
	}
}
