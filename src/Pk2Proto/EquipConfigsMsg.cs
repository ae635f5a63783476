/*
 * Holds an equipment configuration and moves it to and from the protobuf binary format. It has
 * four repeated message lists (fields 2 to 5) and six int32 counters (fields 6 to 11). Parsing
 * runs through the static Parser into MergeFrom(CodedInputStream), which dispatches on each tag.
 * WriteTo and CalculateSize walk the same fields in ascending field order and share one rule: a
 * counter equal to 0 is left out. The copy constructor, Equals, GetHashCode and both MergeFrom
 * methods cover the same ten fields, so a field added to one of them has to be added to every
 * other one.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pk2Proto {

    [echoserver.Attributes.MessageId(OPCODE_GAME.OpEquipConfigMsg)]
    public sealed class EquipConfigsMsg : pb::IMessage<EquipConfigsMsg> {
        /// <summary>
        /// The parser's factory creates a fresh empty message for each parse, so results never
        /// share lists.
        /// </summary>
        private static readonly pb::MessageParser<EquipConfigsMsg> _parser = new pb::MessageParser<EquipConfigsMsg>(() => new EquipConfigsMsg());

        // Field numbers for the message
        public const int EquipDatasFieldNumber = 2;
        /// <summary>
        /// Field 2 with wire type 2 (length-delimited) gives the tag 2&lt;&lt;3 | 2 = 18, which is
        /// the value MergeFrom matches.
        /// </summary>
        private static readonly pb::FieldCodec<global::Pk2Proto.EquipData> _repeated_equipDatas_codec
            = pb::FieldCodec.ForMessage(18, global::Pk2Proto.EquipData.Parser);
        private readonly pbc::RepeatedField<global::Pk2Proto.EquipData> equipDatas_ = new pbc::RepeatedField<global::Pk2Proto.EquipData>();

        public const int AttributeConfigFieldNumber = 3;
        /// <summary>
        /// Field 3 gives 3&lt;&lt;3 | 2 = 26.
        /// </summary>
        private static readonly pb::FieldCodec<global::Pk2Proto.EquipAtrributeConfig> _repeated_attributeConfig_codec
            = pb::FieldCodec.ForMessage(26, global::Pk2Proto.EquipAtrributeConfig.Parser);
        private readonly pbc::RepeatedField<global::Pk2Proto.EquipAtrributeConfig> attributeConfig_ = new pbc::RepeatedField<global::Pk2Proto.EquipAtrributeConfig>();

        public const int CostumesFieldNumber = 4;
        /// <summary>
        /// Field 4 gives 4&lt;&lt;3 | 2 = 34.
        /// </summary>
        private static readonly pb::FieldCodec<global::Pk2Proto.Costume> _repeated_costumes_codec
            = pb::FieldCodec.ForMessage(34, global::Pk2Proto.Costume.Parser);
        private readonly pbc::RepeatedField<global::Pk2Proto.Costume> costumes_ = new pbc::RepeatedField<global::Pk2Proto.Costume>();

        public const int BaseAppearanceFieldNumber = 5;
        /// <summary>
        /// Field 5 gives 5&lt;&lt;3 | 2 = 42.
        /// </summary>
        private static readonly pb::FieldCodec<global::Pk2Proto.BaseAppearance> _repeated_baseAppearance_codec
            = pb::FieldCodec.ForMessage(42, global::Pk2Proto.BaseAppearance.Parser);
        private readonly pbc::RepeatedField<global::Pk2Proto.BaseAppearance> baseAppearance_ = new pbc::RepeatedField<global::Pk2Proto.BaseAppearance>();

        public const int EpicFrag2CoinFieldNumber = 6;
        /// <summary>
        /// The counters use wire type 0 (varint), so field 6 is tagged 6&lt;&lt;3 | 0 = 48. The
        /// later counters follow as 56, 64, 72, 80 and 88.
        /// </summary>
        private int epicFrag2Coin_;

        public const int CostumeFrag2CoinFieldNumber = 7;
        private int costumeFrag2Coin_;

        public const int AppearanceFrag2CoinFieldNumber = 8;
        private int appearanceFrag2Coin_;

        public const int CommonFrag2CoinFieldNumber = 9;
        private int commonFrag2Coin_;

        public const int RareFrag2CoinFieldNumber = 10;
        private int rareFrag2Coin_;

        public const int JerseyFrag2CoinFieldNumber = 11;
        private int jerseyFrag2Coin_;

        /// <summary>
        /// A new message has all four lists empty and all six counters at 0.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public EquipConfigsMsg() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public EquipConfigsMsg(EquipConfigsMsg other) : this() {
            // The lists are cloned, so changing the copy's lists does not change the source. The
            // counters are plain ints and are copied by value.
            equipDatas_ = other.equipDatas_.Clone();
            attributeConfig_ = other.attributeConfig_.Clone();
            costumes_ = other.costumes_.Clone();
            baseAppearance_ = other.baseAppearance_.Clone();
            epicFrag2Coin_ = other.epicFrag2Coin_;
            costumeFrag2Coin_ = other.costumeFrag2Coin_;
            appearanceFrag2Coin_ = other.appearanceFrag2Coin_;
            commonFrag2Coin_ = other.commonFrag2Coin_;
            rareFrag2Coin_ = other.rareFrag2Coin_;
            jerseyFrag2Coin_ = other.jerseyFrag2Coin_;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pb::MessageParser<EquipConfigsMsg> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pbr::MessageDescriptor Descriptor {
            // Picks this type's entry by its position in the generated reflection descriptor's
            // message list.
            get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[29]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public EquipConfigsMsg Clone() {
            return new EquipConfigsMsg(this);
        }

        /// <summary>
        /// The list properties have no setters. Content is changed through the returned list, which
        /// is never replaced after construction.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pbc::RepeatedField<global::Pk2Proto.EquipData> EquipDatas {
            get { return equipDatas_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pbc::RepeatedField<global::Pk2Proto.EquipAtrributeConfig> AttributeConfig {
            get { return attributeConfig_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pbc::RepeatedField<global::Pk2Proto.Costume> Costumes {
            get { return costumes_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pbc::RepeatedField<global::Pk2Proto.BaseAppearance> BaseAppearance {
            get { return baseAppearance_; }
        }

        /// <summary>
        /// The setter accepts any int, including negatives. A value of 0 counts as unset, so
        /// WriteTo does not send it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int EpicFrag2Coin {
            get { return epicFrag2Coin_; }
            set {
                epicFrag2Coin_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CostumeFrag2Coin {
            get { return costumeFrag2Coin_; }
            set {
                costumeFrag2Coin_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int AppearanceFrag2Coin {
            get { return appearanceFrag2Coin_; }
            set {
                appearanceFrag2Coin_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CommonFrag2Coin {
            get { return commonFrag2Coin_; }
            set {
                commonFrag2Coin_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int RareFrag2Coin {
            get { return rareFrag2Coin_; }
            set {
                rareFrag2Coin_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int JerseyFrag2Coin {
            get { return jerseyFrag2Coin_; }
            set {
                jerseyFrag2Coin_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other) {
            return Equals(other as EquipConfigsMsg);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(EquipConfigsMsg other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            // The lists are compared pairwise and in order, and the counters are compared by
            // value. The first mismatch returns false.
            if(!equipDatas_.Equals(other.equipDatas_)) return false;
            if(!attributeConfig_.Equals(other.attributeConfig_)) return false;
            if(!costumes_.Equals(other.costumes_)) return false;
            if(!baseAppearance_.Equals(other.baseAppearance_)) return false;
            if (EpicFrag2Coin != other.EpicFrag2Coin) return false;
            if (CostumeFrag2Coin != other.CostumeFrag2Coin) return false;
            if (AppearanceFrag2Coin != other.AppearanceFrag2Coin) return false;
            if (CommonFrag2Coin != other.CommonFrag2Coin) return false;
            if (RareFrag2Coin != other.RareFrag2Coin) return false;
            if (JerseyFrag2Coin != other.JerseyFrag2Coin) return false;
            return true;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
            // The hash starts from 1 and XORs in the hash of each field.
            int hash = 1;
            hash ^= equipDatas_.GetHashCode();
            hash ^= attributeConfig_.GetHashCode();
            hash ^= costumes_.GetHashCode();
            hash ^= baseAppearance_.GetHashCode();
            // Counters at 0 are skipped. Int32.GetHashCode of 0 is 0, so the skip leaves the hash
            // unchanged and equal messages still hash alike.
            if (EpicFrag2Coin != 0) hash ^= EpicFrag2Coin.GetHashCode();
            if (CostumeFrag2Coin != 0) hash ^= CostumeFrag2Coin.GetHashCode();
            if (AppearanceFrag2Coin != 0) hash ^= AppearanceFrag2Coin.GetHashCode();
            if (CommonFrag2Coin != 0) hash ^= CommonFrag2Coin.GetHashCode();
            if (RareFrag2Coin != 0) hash ^= RareFrag2Coin.GetHashCode();
            if (JerseyFrag2Coin != 0) hash ^= JerseyFrag2Coin.GetHashCode();
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override string ToString() {
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void WriteTo(pb::CodedOutputStream output) {
            // Fields are written in ascending field number. An empty list writes no bytes.
            equipDatas_.WriteTo(output, _repeated_equipDatas_codec);
            attributeConfig_.WriteTo(output, _repeated_attributeConfig_codec);
            costumes_.WriteTo(output, _repeated_costumes_codec);
            baseAppearance_.WriteTo(output, _repeated_baseAppearance_codec);
            // A counter at 0 is not written, and a reader that finds no tag 48 leaves
            // EpicFrag2Coin at its default of 0.
            if (EpicFrag2Coin != 0) {
                output.WriteRawTag(48);
                // WriteInt32 writes a negative value as a 10-byte varint, so negative counters
                // take the most space on the wire.
                output.WriteInt32(EpicFrag2Coin);
            }
            if (CostumeFrag2Coin != 0) {
                output.WriteRawTag(56);
                output.WriteInt32(CostumeFrag2Coin);
            }
            if (AppearanceFrag2Coin != 0) {
                output.WriteRawTag(64);
                output.WriteInt32(AppearanceFrag2Coin);
            }
            if (CommonFrag2Coin != 0) {
                output.WriteRawTag(72);
                output.WriteInt32(CommonFrag2Coin);
            }
            if (RareFrag2Coin != 0) {
                output.WriteRawTag(80);
                output.WriteInt32(RareFrag2Coin);
            }
            if (JerseyFrag2Coin != 0) {
                output.WriteRawTag(88);
                output.WriteInt32(JerseyFrag2Coin);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
            // This total has to equal exactly what WriteTo writes, so each branch mirrors the
            // matching branch there.
            int size = 0;
            size += equipDatas_.CalculateSize(_repeated_equipDatas_codec);
            size += attributeConfig_.CalculateSize(_repeated_attributeConfig_codec);
            size += costumes_.CalculateSize(_repeated_costumes_codec);
            size += baseAppearance_.CalculateSize(_repeated_baseAppearance_codec);
            if (EpicFrag2Coin != 0) {
                // One byte is counted for the tag, since every tag here is below 128, plus the
                // varint length. For example, 300 needs 2 bytes, giving 3 in total, and -1 needs
                // 10 bytes, giving 11.
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(EpicFrag2Coin);
            }
            if (CostumeFrag2Coin != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(CostumeFrag2Coin);
            }
            if (AppearanceFrag2Coin != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(AppearanceFrag2Coin);
            }
            if (CommonFrag2Coin != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(CommonFrag2Coin);
            }
            if (RareFrag2Coin != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(RareFrag2Coin);
            }
            if (JerseyFrag2Coin != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(JerseyFrag2Coin);
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(EquipConfigsMsg other) {
            if (other == null) {
                return;
            }
            // The lists are appended to, so merging the same source twice duplicates all of its
            // entries.
            equipDatas_.Add(other.equipDatas_);
            attributeConfig_.Add(other.attributeConfig_);
            costumes_.Add(other.costumes_);
            baseAppearance_.Add(other.baseAppearance_);
            // Only non-zero counters overwrite. A 0 in other can never reset this message's
            // counter back to 0.
            if (other.EpicFrag2Coin != 0) {
                EpicFrag2Coin = other.EpicFrag2Coin;
            }
            if (other.CostumeFrag2Coin != 0) {
                CostumeFrag2Coin = other.CostumeFrag2Coin;
            }
            if (other.AppearanceFrag2Coin != 0) {
                AppearanceFrag2Coin = other.AppearanceFrag2Coin;
            }
            if (other.CommonFrag2Coin != 0) {
                CommonFrag2Coin = other.CommonFrag2Coin;
            }
            if (other.RareFrag2Coin != 0) {
                RareFrag2Coin = other.RareFrag2Coin;
            }
            if (other.JerseyFrag2Coin != 0) {
                JerseyFrag2Coin = other.JerseyFrag2Coin;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(pb::CodedInputStream input) {
            uint tag;
            // ReadTag returns 0 when the input ends, which stops the loop.
            while ((tag = input.ReadTag()) != 0) {
                switch(tag) {
                    default:
                        // Unmatched tags are skipped and discarded. Tag 10 (field 1) has no case,
                        // so it ends up here.
                        input.SkipLastField();
                        break;
                    case 18: {
                        // Each tag-18 occurrence reads one length-delimited EquipData and appends
                        // it to the list.
                        equipDatas_.AddEntriesFrom(input, _repeated_equipDatas_codec);
                        break;
                    }
                    case 26: {
                        attributeConfig_.AddEntriesFrom(input, _repeated_attributeConfig_codec);
                        break;
                    }
                    case 34: {
                        costumes_.AddEntriesFrom(input, _repeated_costumes_codec);
                        break;
                    }
                    case 42: {
                        baseAppearance_.AddEntriesFrom(input, _repeated_baseAppearance_codec);
                        break;
                    }
                    case 48: {
                        // If a counter's tag appears more than once, each read overwrites the
                        // previous one, so the last value in the stream wins.
                        EpicFrag2Coin = input.ReadInt32();
                        break;
                    }
                    case 56: {
                        CostumeFrag2Coin = input.ReadInt32();
                        break;
                    }
                    case 64: {
                        AppearanceFrag2Coin = input.ReadInt32();
                        break;
                    }
                    case 72: {
                        CommonFrag2Coin = input.ReadInt32();
                        break;
                    }
                    case 80: {
                        RareFrag2Coin = input.ReadInt32();
                        break;
                    }
                    case 88: {
                        JerseyFrag2Coin = input.ReadInt32();
                        break;
                    }
                }
            }
        }

    }

    #endregion
}

#pragma warning restore 1591, 0612, 3021
