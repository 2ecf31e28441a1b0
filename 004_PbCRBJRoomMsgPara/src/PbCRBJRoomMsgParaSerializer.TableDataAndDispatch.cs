public sealed partial class PbCRBJRoomMsgParaSerializer : ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Decodes one CBJPlayerResInfo from the reader by consuming field headers until the reader
    /// reports none are left. Each known field number writes one member. Any other number is kept
    /// as extension data. If the caller passes an existing instance, incoming fields overwrite or
    /// append to it. If the caller passes null, an object is created only when the first field or
    /// the end of input is reached.
    /// </summary>
    private static PbCRBJRoomMsgPara.CBJPlayerResInfo Read(PbCRBJRoomMsgPara.CBJPlayerResInfo instance, ProtoBuf.ProtoReader source) {
        int num;
        // ReadFieldHeader returns 0 at the end of the current message or sub-item, so the loop
        // consumes exactly this object's bytes and no more.
        while ((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
                case 1:
                    int num2;
                    // The same lazy-create block repeats in every case, because any field may be
                    // the first one on the wire; after the first creation the check is false and
                    // the object is reused.
                    if (instance == null) {
                        PbCRBJRoomMsgPara.CBJPlayerResInfo instance2 = new PbCRBJRoomMsgPara.CBJPlayerResInfo();
                        // The fresh object is registered with the reader before any field is
                        // assigned, so the reader's object tracking sees it even while it is still
                        // being filled.
                        ProtoBuf.ProtoReader.NoteObject(instance2, source);
                        instance = instance2;
                    }
                    // Field 1 is a varint read as a 32-bit int; a value written as a negative
                    // number still decodes back to the same negative int.
                    num2 = source.ReadInt32();
                    instance.uid = num2;
                    continue;
                case 2:
                    long num3;
                    if (instance == null) {
                        PbCRBJRoomMsgPara.CBJPlayerResInfo instance3 = new PbCRBJRoomMsgPara.CBJPlayerResInfo();
                        ProtoBuf.ProtoReader.NoteObject(instance3, source);
                        instance = instance3;
                    }
                    // Fields 2 through 8 are 64-bit varints; each later occurrence of the same
                    // field number simply replaces the earlier value.
                    num3 = source.ReadInt64();
                    instance.money = num3;
                    continue;
                case 3:
                    long num4;
                    if (instance == null) {
                        PbCRBJRoomMsgPara.CBJPlayerResInfo instance4 = new PbCRBJRoomMsgPara.CBJPlayerResInfo();
                        ProtoBuf.ProtoReader.NoteObject(instance4, source);
                        instance = instance4;
                    }
                    num4 = source.ReadInt64();
                    instance.turn_money = num4;
                    continue;
                case 4:
                    long num5;
                    if (instance == null) {
                        PbCRBJRoomMsgPara.CBJPlayerResInfo instance5 = new PbCRBJRoomMsgPara.CBJPlayerResInfo();
                        ProtoBuf.ProtoReader.NoteObject(instance5, source);
                        instance = instance5;
                    }
                    num5 = source.ReadInt64();
                    instance.bet_total_money = num5;
                    continue;
                case 5:
                    long num6;
                    if (instance == null) {
                        PbCRBJRoomMsgPara.CBJPlayerResInfo instance6 = new PbCRBJRoomMsgPara.CBJPlayerResInfo();
                        ProtoBuf.ProtoReader.NoteObject(instance6, source);
                        instance = instance6;
                    }
                    num6 = source.ReadInt64();
                    instance.bet_turn_money = num6;
                    continue;
                case 6:
                    long num7;
                    if (instance == null) {
                        PbCRBJRoomMsgPara.CBJPlayerResInfo instance7 = new PbCRBJRoomMsgPara.CBJPlayerResInfo();
                        ProtoBuf.ProtoReader.NoteObject(instance7, source);
                        instance = instance7;
                    }
                    num7 = source.ReadInt64();
                    instance.fee_money = num7;
                    continue;
                case 7:
                    long num8;
                    if (instance == null) {
                        PbCRBJRoomMsgPara.CBJPlayerResInfo instance8 = new PbCRBJRoomMsgPara.CBJPlayerResInfo();
                        ProtoBuf.ProtoReader.NoteObject(instance8, source);
                        instance = instance8;
                    }
                    num8 = source.ReadInt64();
                    instance.fee_pot_money = num8;
                    continue;
                case 8:
                    long num9;
                    if (instance == null) {
                        PbCRBJRoomMsgPara.CBJPlayerResInfo instance9 = new PbCRBJRoomMsgPara.CBJPlayerResInfo();
                        ProtoBuf.ProtoReader.NoteObject(instance9, source);
                        instance = instance9;
                    }
                    num9 = source.ReadInt64();
                    instance.win_pot_money = num9;
                    continue;
                // Field 9 has no case here, so a field 9 on the wire falls through to the
                // extension-data path below rather than being dropped or failing.
                case 10:
                    int num10;
                    if (instance == null) {
                        PbCRBJRoomMsgPara.CBJPlayerResInfo instance10 = new PbCRBJRoomMsgPara.CBJPlayerResInfo();
                        ProtoBuf.ProtoReader.NoteObject(instance10, source);
                        instance = instance10;
                    }
                    num10 = source.ReadInt32();
                    instance.exp = num10;
                    continue;
                case 11:
                    int num11;
                    if (instance == null) {
                        PbCRBJRoomMsgPara.CBJPlayerResInfo instance11 = new PbCRBJRoomMsgPara.CBJPlayerResInfo();
                        ProtoBuf.ProtoReader.NoteObject(instance11, source);
                        instance = instance11;
                    }
                    num11 = source.ReadInt32();
                    instance.turn_exp = num11;
                    continue;
                // Field 12 is a repeated nested message; each entry on the wire is a
                // length-delimited CBJBetInfo.
                case 12:
                    if (instance == null) {
                        PbCRBJRoomMsgPara.CBJPlayerResInfo instance12 = new PbCRBJRoomMsgPara.CBJPlayerResInfo();
                        ProtoBuf.ProtoReader.NoteObject(instance12, source);
                        instance = instance12;
                    }
                    // Entries are appended to the list the instance already holds, so merging into
                    // a populated object adds to its bets rather than replacing them.
                    System.Collections.Generic.List<PbCRBJRoomMsgPara.CBJBetInfo> cBJBetInfos = instance.bet_array;
                    if ((cBJBetInfos == null))
                        cBJBetInfos = new System.Collections.Generic.List<PbCRBJRoomMsgPara.CBJBetInfo>(); 
                    // The current field number is saved so the loop below can keep consuming only
                    // further entries with this same number.
                    int fieldNumber = source.FieldNumber;
                    // A do-while is used because the header for the first entry has already been
                    // consumed by the outer loop, so at least one entry is always present here.
                    do {
                        System.Collections.Generic.List<PbCRBJRoomMsgPara.CBJBetInfo> cBJBetInfos2 = cBJBetInfos;
                        // StartSubItem reads the length prefix and limits the reader to that many
                        // bytes, so the nested Read stops at the entry's end instead of running
                        // into the parent's fields.
                        ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoReader.StartSubItem(source);
                        // A null instance is passed so every entry is a brand-new CBJBetInfo
                        // rather than a merge into an earlier one.
                        PbCRBJRoomMsgPara.CBJBetInfo item = Read((PbCRBJRoomMsgPara.CBJBetInfo)null, source);
                        // EndSubItem must pair with the token from StartSubItem; it checks that
                        // the nested read ended exactly at the entry boundary and restores the
                        // parent's limit.
                        ProtoBuf.ProtoReader.EndSubItem(subItemToken, source);
                        // Example: three consecutive field-12 entries run this body three times,
                        // because TryReadFieldHeader(12) succeeds twice before a different header
                        // stops the loop.
                        cBJBetInfos2.Add(item);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    // Entries of field 12 that are not adjacent on the wire return to this case
                    // through the outer loop and are appended in the order they arrive.
                    continue;
            }
            // Reached only for field numbers without a case; the object is created first so the
            // unknown data has somewhere to be stored.
            if (instance == null) {
                PbCRBJRoomMsgPara.CBJPlayerResInfo instance13 = new PbCRBJRoomMsgPara.CBJPlayerResInfo();
                ProtoBuf.ProtoReader.NoteObject(instance13, source);
                instance = instance13;
            }
            // The unread field is copied into the instance's extension storage, which keeps fields
            // this code does not model so they can be written out again later.
            source.AppendExtensionData(instance);
        }
        // With empty input the loop never runs, so this produces a default object instead of
        // returning null; callers can rely on a non-null result.
        if (instance == null) {
            PbCRBJRoomMsgPara.CBJPlayerResInfo instance14 = new PbCRBJRoomMsgPara.CBJPlayerResInfo();
            ProtoBuf.ProtoReader.NoteObject(instance14, source);
            instance = instance14;
        }
        return instance;
    }

    /// <summary>
    /// Encodes a CBJTableData field by field in ascending field-number order. Scalars equal to
    /// zero, and the wait status, are left out entirely, so a reader keeps its own default for
    /// them. Each list element is written as its own length-delimited entry under the list's field
    /// number.
    /// </summary>
    private static void Write(PbCRBJRoomMsgPara.CBJTableData instance, ProtoBuf.ProtoWriter dest) {
        // Only the exact type is accepted; a derived instance makes the writer throw, because this
        // method writes only the fields it knows and would silently lose the subtype's data.
        if ((instance.GetType() != typeof(PbCRBJRoomMsgPara.CBJTableData)))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PbCRBJRoomMsgPara.CBJTableData), instance.GetType()); 
        int game_id = instance.game_id;
        // A zero game_id produces no bytes at all; on reading, an absent field 1 leaves game_id at
        // whatever the target instance already holds.
        if ((game_id != 0)) {
            // Field 1 with varint wire type gives the tag byte (1 << 3) | 0 = 8 ahead of the
            // value.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(game_id, dest);
        }
        int game_serid = instance.game_serid;
        if ((game_serid != 0)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(game_serid, dest);
        }
        int tid = instance.tid;
        if ((tid != 0)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(tid, dest);
        }
        PbCRBJRoomMsgPara.BJ_GAME_STATE status = instance.status;
        // BJ_GAME_WAIT is treated as the default and omitted, in the same way as zero for the
        // integer fields.
        if ((status != PbCRBJRoomMsgPara.BJ_GAME_STATE.BJ_GAME_WAIT)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
            // Each known state is written as its numeric value; the Read for this type maps wire
            // values 0, 1, 3, 4 and 6 back to wait, countdown, card deal, user operation and
            // settle.
            PbCRBJRoomMsgPara.BJ_GAME_STATE val = status;
            if (val == PbCRBJRoomMsgPara.BJ_GAME_STATE.BJ_GAME_WAIT) {
                ProtoBuf.ProtoWriter.WriteInt32(((int)(PbCRBJRoomMsgPara.BJ_GAME_STATE.BJ_GAME_WAIT)), dest);
            } else if (val == PbCRBJRoomMsgPara.BJ_GAME_STATE.BJ_GAME_COUNTDOWN) {
                ProtoBuf.ProtoWriter.WriteInt32(((int)(PbCRBJRoomMsgPara.BJ_GAME_STATE.BJ_GAME_COUNTDOWN)), dest);
            } else if (val == PbCRBJRoomMsgPara.BJ_GAME_STATE.BJ_GAME_CARD_DEAL) {
                ProtoBuf.ProtoWriter.WriteInt32(((int)(PbCRBJRoomMsgPara.BJ_GAME_STATE.BJ_GAME_CARD_DEAL)), dest);
            } else if (val == PbCRBJRoomMsgPara.BJ_GAME_STATE.BJ_GAME_USER_OPR) {
                ProtoBuf.ProtoWriter.WriteInt32(((int)(PbCRBJRoomMsgPara.BJ_GAME_STATE.BJ_GAME_USER_OPR)), dest);
            } else if (val == PbCRBJRoomMsgPara.BJ_GAME_STATE.BJ_GAME_SETTLE) {
                ProtoBuf.ProtoWriter.WriteInt32(((int)(PbCRBJRoomMsgPara.BJ_GAME_STATE.BJ_GAME_SETTLE)), dest);
            } else
                ProtoBuf.ProtoWriter.ThrowEnumException(dest, val); 
        }
        // Fields 5 and 6 follow the same omit-if-zero rule as fields 1 to 3.
        int start_count_down_time = instance.start_count_down_time;
        if ((start_count_down_time != 0)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(start_count_down_time, dest);
        }
        int first_deal_card_index = instance.first_deal_card_index;
        if ((first_deal_card_index != 0)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(first_deal_card_index, dest);
        }
        // Fields 7 and 8 are 64-bit; a negative amount still goes out as a plain varint, which
        // takes ten bytes on the wire.
        long table_pot_total_money = instance.table_pot_total_money;
        if ((table_pot_total_money != 0)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(table_pot_total_money, dest);
        }
        long table_bet_total_money = instance.table_bet_total_money;
        if ((table_bet_total_money != 0)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(table_bet_total_money, dest);
        }
        // A null list writes nothing. An empty list also writes nothing, so after a round trip a
        // reader cannot tell the two apart.
        System.Collections.Generic.List<PbCRBJRoomMsgPara.CBJCardsInfo> cards_array = instance.cards_array;
        if ((cards_array != null)) {
            // The list's own struct enumerator is used directly and disposed in the finally block
            // below, as a foreach over this list would do.
            System.Collections.Generic.List<PbCRBJRoomMsgPara.CBJCardsInfo>.Enumerator enumerator = cards_array.GetEnumerator();
            {
                try {
                    PbCRBJRoomMsgPara.CBJCardsInfo item;
                    while (enumerator.MoveNext()) {
                        item = enumerator.Current;
                        {
                            // Field 12 with the length-delimited wire type gives the tag (12 << 3)
                            // | 2 = 98, written once per element.
                            ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.String, dest);
                            {
                                // StartSubItem reserves room for the length prefix, and EndSubItem
                                // fills it in once the element's bytes are known.
                                ProtoBuf.SubItemToken writeToken = ProtoBuf.ProtoWriter.StartSubItem(item, dest);
                                // Overload resolution picks the CBJCardsInfo writer here, so each
                                // element is encoded by its own type's rules.
                                Write(item, dest);
                                ProtoBuf.ProtoWriter.EndSubItem(writeToken, dest);
                            }
                        }
                    }
                }

                finally {
                    // Runs even if writing an element throws, so the enumerator is always
                    // released.
                    enumerator.Dispose();
                }
            }
        }
        // Field 13 carries the bet areas as repeated CBJBetInfo entries, encoded in the same way
        // as the card list above.
        System.Collections.Generic.List<PbCRBJRoomMsgPara.CBJBetInfo> bet_area_array = instance.bet_area_array;
        if ((bet_area_array != null)) {
            System.Collections.Generic.List<PbCRBJRoomMsgPara.CBJBetInfo>.Enumerator enumerator0 = bet_area_array.GetEnumerator();
            {
                try {
                    PbCRBJRoomMsgPara.CBJBetInfo item0;
                    while (enumerator0.MoveNext()) {
                        item0 = enumerator0.Current;
                        {
                            // Tag for field 13 with length-delimited wire type is (13 << 3) | 2 =
                            // 106.
                            ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.String, dest);
                            {
                                ProtoBuf.SubItemToken writeToken0 = ProtoBuf.ProtoWriter.StartSubItem(item0, dest);
                                Write(item0, dest);
                                ProtoBuf.ProtoWriter.EndSubItem(writeToken0, dest);
                            }
                        }
                    }
                }

                finally {
                    enumerator0.Dispose();
                }
            }
        }
        // Field 14 is a plain count and is not checked against the length of player_list.
        int player_count = instance.player_count;
        if ((player_count != 0)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(player_count, dest);
        }
        // Field 15 repeats one CBJPlayerInfo entry per list element; the tag is (15 << 3) | 2 =
        // 122.
        System.Collections.Generic.List<PbCRBJRoomMsgPara.CBJPlayerInfo> player_list = instance.player_list;
        if ((player_list != null)) {
            System.Collections.Generic.List<PbCRBJRoomMsgPara.CBJPlayerInfo>.Enumerator enumerator1 = player_list.GetEnumerator();
            {
                try {
                    PbCRBJRoomMsgPara.CBJPlayerInfo item1;
                    while (enumerator1.MoveNext()) {
                        item1 = enumerator1.Current;
                        {
                            ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.String, dest);
                            {
                                ProtoBuf.SubItemToken writeToken1 = ProtoBuf.ProtoWriter.StartSubItem(item1, dest);
                                Write(item1, dest);
                                ProtoBuf.ProtoWriter.EndSubItem(writeToken1, dest);
                            }
                        }
                    }
                }

                finally {
                    enumerator1.Dispose();
                }
            }
        }
        // Unknown fields kept on the instance from an earlier read are written last, after every
        // modelled field.
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Decodes one CBJTableData using the same lazy-creation and extension-data scheme as the
    /// player result reader above. It adds a checked mapping for the status enum and three repeated
    /// nested-message fields. Field numbers 9, 10 and 11 have no case and end up as extension data.
    /// </summary>
    private static PbCRBJRoomMsgPara.CBJTableData Read(PbCRBJRoomMsgPara.CBJTableData instance, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            // The state local is reset on every pass, so a value mapped for one status field
            // cannot carry over to the next.
            PbCRBJRoomMsgPara.BJ_GAME_STATE game_state = default(PbCRBJRoomMsgPara.BJ_GAME_STATE);
            switch (num) {
                case 1:
                    int num2;
                    if (instance == null) {
                        PbCRBJRoomMsgPara.CBJTableData instance2 = new PbCRBJRoomMsgPara.CBJTableData();
                        ProtoBuf.ProtoReader.NoteObject(instance2, source);
                        instance = instance2;
                    }
                    num2 = source.ReadInt32();
                    instance.game_id = num2;
                    continue;
                case 2:
                    int num3;
                    if (instance == null) {
                        PbCRBJRoomMsgPara.CBJTableData instance3 = new PbCRBJRoomMsgPara.CBJTableData();
                        ProtoBuf.ProtoReader.NoteObject(instance3, source);
                        instance = instance3;
                    }
                    num3 = source.ReadInt32();
                    instance.game_serid = num3;
                    continue;
                case 3:
                    int num4;
                    if (instance == null) {
                        PbCRBJRoomMsgPara.CBJTableData instance4 = new PbCRBJRoomMsgPara.CBJTableData();
                        ProtoBuf.ProtoReader.NoteObject(instance4, source);
                        instance = instance4;
                    }
                    num4 = source.ReadInt32();
                    instance.tid = num4;
                    continue;
                case 4:
                    int num5;
                    if (instance == null) {
                        PbCRBJRoomMsgPara.CBJTableData instance5 = new PbCRBJRoomMsgPara.CBJTableData();
                        ProtoBuf.ProtoReader.NoteObject(instance5, source);
                        instance = instance5;
                    }
                    // The status arrives as a raw int and is then mapped onto the enum by explicit
                    // comparisons rather than a cast.
                    num5 = source.ReadInt32();
                    // Only 0, 1, 3, 4 and 6 are accepted; for example, wire value 3 becomes
                    // BJ_GAME_CARD_DEAL, while 2 or 5 reaches the enum exception below.
                    if (num5 == 0) {
                        game_state = PbCRBJRoomMsgPara.BJ_GAME_STATE.BJ_GAME_WAIT;
                    } else if (num5 == 1) {
                        game_state = PbCRBJRoomMsgPara.BJ_GAME_STATE.BJ_GAME_COUNTDOWN;
                    } else if (num5 == 3) {
                        game_state = PbCRBJRoomMsgPara.BJ_GAME_STATE.BJ_GAME_CARD_DEAL;
                    } else if (num5 == 4) {
                        game_state = PbCRBJRoomMsgPara.BJ_GAME_STATE.BJ_GAME_USER_OPR;
                    } else if (num5 == 6) {
                        game_state = PbCRBJRoomMsgPara.BJ_GAME_STATE.BJ_GAME_SETTLE;
                    } else
                        source.ThrowEnumException(typeof(PbCRBJRoomMsgPara.BJ_GAME_STATE), num5); 
                    // A later status field on the wire replaces an earlier one, like every other
                    // scalar here.
                    instance.status = game_state;
                    continue;
                case 5:
                    int num6;
                    if (instance == null) {
                        PbCRBJRoomMsgPara.CBJTableData instance6 = new PbCRBJRoomMsgPara.CBJTableData();
                        ProtoBuf.ProtoReader.NoteObject(instance6, source);
                        instance = instance6;
                    }
                    num6 = source.ReadInt32();
                    instance.start_count_down_time = num6;
                    continue;
                case 6:
                    int num7;
                    if (instance == null) {
                        PbCRBJRoomMsgPara.CBJTableData instance7 = new PbCRBJRoomMsgPara.CBJTableData();
                        ProtoBuf.ProtoReader.NoteObject(instance7, source);
                        instance = instance7;
                    }
                    num7 = source.ReadInt32();
                    instance.first_deal_card_index = num7;
                    continue;
                // Fields 7 and 8 are read as 64-bit values to match the WriteInt64 calls in the
                // writer.
                case 7:
                    long num8;
                    if (instance == null) {
                        PbCRBJRoomMsgPara.CBJTableData instance8 = new PbCRBJRoomMsgPara.CBJTableData();
                        ProtoBuf.ProtoReader.NoteObject(instance8, source);
                        instance = instance8;
                    }
                    num8 = source.ReadInt64();
                    instance.table_pot_total_money = num8;
                    continue;
                case 8:
                    long num9;
                    if (instance == null) {
                        PbCRBJRoomMsgPara.CBJTableData instance9 = new PbCRBJRoomMsgPara.CBJTableData();
                        ProtoBuf.ProtoReader.NoteObject(instance9, source);
                        instance = instance9;
                    }
                    num9 = source.ReadInt64();
                    instance.table_bet_total_money = num9;
                    continue;
                // Field 12 gathers CBJCardsInfo entries, appending to any cards the instance
                // already holds.
                case 12:
                    if (instance == null) {
                        PbCRBJRoomMsgPara.CBJTableData instance10 = new PbCRBJRoomMsgPara.CBJTableData();
                        ProtoBuf.ProtoReader.NoteObject(instance10, source);
                        instance = instance10;
                    }
                    System.Collections.Generic.List<PbCRBJRoomMsgPara.CBJCardsInfo> cBJCardInfos = instance.cards_array;
                    if ((cBJCardInfos == null))
                        cBJCardInfos = new System.Collections.Generic.List<PbCRBJRoomMsgPara.CBJCardsInfo>(); 
                    // The field number is captured before the loop because TryReadFieldHeader
                    // needs it to recognise further entries of this same list.
                    int fieldNumber = source.FieldNumber;
                    do {
                        System.Collections.Generic.List<PbCRBJRoomMsgPara.CBJCardsInfo> cBJCardInfos2 = cBJCardInfos;
                        ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoReader.StartSubItem(source);
                        // Each card entry is decoded into a new object inside the sub-item bounds
                        // set by StartSubItem.
                        PbCRBJRoomMsgPara.CBJCardsInfo item = Read((PbCRBJRoomMsgPara.CBJCardsInfo)null, source);
                        ProtoBuf.ProtoReader.EndSubItem(subItemToken, source);
                        cBJCardInfos2.Add(item);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    continue;
                // Field 13 fills the bet-area list with CBJBetInfo entries, following the same
                // sub-item pattern as field 12.
                case 13:
                    if (instance == null) {
                        PbCRBJRoomMsgPara.CBJTableData instance11 = new PbCRBJRoomMsgPara.CBJTableData();
                        ProtoBuf.ProtoReader.NoteObject(instance11, source);
                        instance = instance11;
                    }
                    System.Collections.Generic.List<PbCRBJRoomMsgPara.CBJBetInfo> cBJBetInfos = instance.bet_area_array;
                    if ((cBJBetInfos == null))
                        cBJBetInfos = new System.Collections.Generic.List<PbCRBJRoomMsgPara.CBJBetInfo>(); 
                    int fieldNumber0 = source.FieldNumber;
                    do {
                        System.Collections.Generic.List<PbCRBJRoomMsgPara.CBJBetInfo> cBJBetInfos2 = cBJBetInfos;
                        ProtoBuf.SubItemToken subItemToken0 = ProtoBuf.ProtoReader.StartSubItem(source);
                        // CBJBetInfo is decoded by the same reader that the player result's bet
                        // list uses, so both lists share one wire layout.
                        PbCRBJRoomMsgPara.CBJBetInfo item0 = Read((PbCRBJRoomMsgPara.CBJBetInfo)null, source);
                        ProtoBuf.ProtoReader.EndSubItem(subItemToken0, source);
                        cBJBetInfos2.Add(item0);
                    } while (source.TryReadFieldHeader(fieldNumber0));
                    continue;
                // The player count is stored exactly as received; it is not checked against the
                // player list.
                case 14:
                    int num10;
                    if (instance == null) {
                        PbCRBJRoomMsgPara.CBJTableData instance12 = new PbCRBJRoomMsgPara.CBJTableData();
                        ProtoBuf.ProtoReader.NoteObject(instance12, source);
                        instance = instance12;
                    }
                    num10 = source.ReadInt32();
                    instance.player_count = num10;
                    continue;
                // Field 15 appends one CBJPlayerInfo per consecutive entry, each decoded with a
                // fresh null instance.
                case 15:
                    if (instance == null) {
                        PbCRBJRoomMsgPara.CBJTableData instance13 = new PbCRBJRoomMsgPara.CBJTableData();
                        ProtoBuf.ProtoReader.NoteObject(instance13, source);
                        instance = instance13;
                    }
                    System.Collections.Generic.List<PbCRBJRoomMsgPara.CBJPlayerInfo> cBJPlayerInfos = instance.player_list;
                    if ((cBJPlayerInfos == null))
                        cBJPlayerInfos = new System.Collections.Generic.List<PbCRBJRoomMsgPara.CBJPlayerInfo>(); 
                    int fieldNumber1 = source.FieldNumber;
                    do {
                        System.Collections.Generic.List<PbCRBJRoomMsgPara.CBJPlayerInfo> cBJPlayerInfos2 = cBJPlayerInfos;
                        ProtoBuf.SubItemToken subItemToken1 = ProtoBuf.ProtoReader.StartSubItem(source);
                        PbCRBJRoomMsgPara.CBJPlayerInfo item1 = Read((PbCRBJRoomMsgPara.CBJPlayerInfo)null, source);
                        ProtoBuf.ProtoReader.EndSubItem(subItemToken1, source);
                        cBJPlayerInfos2.Add(item1);
                    } while (source.TryReadFieldHeader(fieldNumber1));
                    continue;
            }
            // Reached for field numbers 9 to 11 and any other unknown field, so the object must
            // exist before the data is stored.
            if (instance == null) {
                PbCRBJRoomMsgPara.CBJTableData instance14 = new PbCRBJRoomMsgPara.CBJTableData();
                ProtoBuf.ProtoReader.NoteObject(instance14, source);
                instance = instance14;
            }
            // The kept bytes are written out again by AppendExtensionData at the end of Write, so
            // unknown fields survive a read-then-write cycle.
            source.AppendExtensionData(instance);
        }
        // An empty message still yields a new CBJTableData with default members, never null.
        if (instance == null) {
            PbCRBJRoomMsgPara.CBJTableData instance15 = new PbCRBJRoomMsgPara.CBJTableData();
            ProtoBuf.ProtoReader.NoteObject(instance15, source);
            instance = instance15;
        }
        return instance;
    }

    /// <summary>
    /// Maps a runtime type to the integer key shared by Serialize and Deserialize through the
    /// knownTypes table. A type not in the table yields -1, which tells the base model that this
    /// model does not handle it.
    /// </summary>
    protected override int GetKeyImpl(System.Type type) {
        int key;
        if (knownTypes.TryGetValue(type, out key))
            return key; 
        return -1;
    }

    /// <summary>
    /// Routes an object to its type-specific writer by the key from GetKeyImpl. The cast must match
    /// the key, otherwise the cast throws InvalidCastException. A key outside 0 to 51 matches no
    /// case and writes nothing.
    /// </summary>
    protected override void Serialize(int key, object value, ProtoBuf.ProtoWriter dest) {
        switch (key) {
            // Keys 0 to 5 are enums; the cast unboxes the value, so a null value here throws.
            case 0:
                Write(((PbCRBJRoomMsgPara.BJ_GAME_NOTIFY)(value)), dest);
                break;
            case 1:
                Write(((PbCRBJRoomMsgPara.BJ_GAME_STATE)(value)), dest);
                break;
            case 2:
                Write(((PbCRBJRoomMsgPara.BJ_INTER_MSGID)(value)), dest);
                break;
            case 3:
                Write(((PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON)(value)), dest);
                break;
            case 4:
                Write(((PbCRBJRoomMsgPara.BJ_PLAYER_STATE)(value)), dest);
                break;
            case 5:
                Write(((PbCRBJRoomMsgPara.BJ_TALK_TYPE)(value)), dest);
                break;
            case 6:
                Write(((PbCRBJRoomMsgPara.BJNotifyGameNotify)(value)), dest);
                break;
            case 7:
                Write(((PbCRBJRoomMsgPara.BJNotifyGameNotifyDetail)(value)), dest);
                break;
            case 8:
                Write(((PbCRBJRoomMsgPara.BJNotifyParaCountDown)(value)), dest);
                break;
            case 9:
                Write(((PbCRBJRoomMsgPara.BJNotifyParaGameEnd)(value)), dest);
                break;
            case 10:
                Write(((PbCRBJRoomMsgPara.BJNotifyParaGameStart)(value)), dest);
                break;
            case 11:
                Write(((PbCRBJRoomMsgPara.BJNotifyParaMsgOnTable)(value)), dest);
                break;
            case 12:
                Write(((PbCRBJRoomMsgPara.BJNotifyParaPlayerEnter)(value)), dest);
                break;
            case 13:
                Write(((PbCRBJRoomMsgPara.BJNotifyParaPlayerExit)(value)), dest);
                break;
            case 14:
                Write(((PbCRBJRoomMsgPara.BJNotifyParaPlayerNeedOpr)(value)), dest);
                break;
            case 15:
                Write(((PbCRBJRoomMsgPara.BJNotifyParaPlayerOpr)(value)), dest);
                break;
            case 16:
                Write(((PbCRBJRoomMsgPara.BJNotifyParaTalkOnTable)(value)), dest);
                break;
            case 17:
                Write(((PbCRBJRoomMsgPara.BJNotifyParaUserAttrChange)(value)), dest);
                break;
            case 18:
                Write(((PbCRBJRoomMsgPara.BJReqParaChangeRoom)(value)), dest);
                break;
            case 19:
                Write(((PbCRBJRoomMsgPara.BJReqParaFetchRoom)(value)), dest);
                break;
            case 20:
                Write(((PbCRBJRoomMsgPara.BJReqParaLoginRoom)(value)), dest);
                break;
            case 21:
                Write(((PbCRBJRoomMsgPara.BJReqParaLogoutRoom)(value)), dest);
                break;
            case 22:
                Write(((PbCRBJRoomMsgPara.BJReqParaPlayerInfo)(value)), dest);
                break;
            case 23:
                Write(((PbCRBJRoomMsgPara.BJReqParaSitDown)(value)), dest);
                break;
            case 24:
                Write(((PbCRBJRoomMsgPara.BJReqParaStand)(value)), dest);
                break;
            case 25:
                Write(((PbCRBJRoomMsgPara.BJReqParaTalkOnTable)(value)), dest);
                break;
            case 26:
                Write(((PbCRBJRoomMsgPara.BJReqParaUserHeartBeat)(value)), dest);
                break;
            case 27:
                Write(((PbCRBJRoomMsgPara.BJReqParaUserOpr)(value)), dest);
                break;
            case 28:
                Write(((PbCRBJRoomMsgPara.BJRespParaChangeRoom)(value)), dest);
                break;
            case 29:
                Write(((PbCRBJRoomMsgPara.BJRespParaFetchRoom)(value)), dest);
                break;
            case 30:
                Write(((PbCRBJRoomMsgPara.BJRespParaLoginRoom)(value)), dest);
                break;
            case 31:
                Write(((PbCRBJRoomMsgPara.BJRespParaLogoutRoom)(value)), dest);
                break;
            case 32:
                Write(((PbCRBJRoomMsgPara.BJRespParaPlayerInfo)(value)), dest);
                break;
            case 33:
                Write(((PbCRBJRoomMsgPara.BJRespParaSitDown)(value)), dest);
                break;
            case 34:
                Write(((PbCRBJRoomMsgPara.BJRespParaStand)(value)), dest);
                break;
            case 35:
                Write(((PbCRBJRoomMsgPara.BJRespParaTalkOnTable)(value)), dest);
                break;
            case 36:
                Write(((PbCRBJRoomMsgPara.BJRespParaUserHeartBeat)(value)), dest);
                break;
            case 37:
                Write(((PbCRBJRoomMsgPara.BJRespParaUserOpr)(value)), dest);
                break;
            case 38:
                Write(((PbCRBJRoomMsgPara.BJRoomReqMsg)(value)), dest);
                break;
            case 39:
                Write(((PbCRBJRoomMsgPara.BJRoomReqProtocol)(value)), dest);
                break;
            case 40:
                Write(((PbCRBJRoomMsgPara.BJRoomRespMsg)(value)), dest);
                break;
            case 41:
                Write(((PbCRBJRoomMsgPara.BJRoomRespProtocol)(value)), dest);
                break;
            // Keys 42 to 51 are the nested data messages, such as bet, card and player records,
            // that the message types above contain.
            case 42:
                Write(((PbCRBJRoomMsgPara.CBJBetInfo)(value)), dest);
                break;
            case 43:
                Write(((PbCRBJRoomMsgPara.CBJCardsInfo)(value)), dest);
                break;
            case 44:
                Write(((PbCRBJRoomMsgPara.CBJCardWinsInfo)(value)), dest);
                break;
            case 45:
                Write(((PbCRBJRoomMsgPara.CBJCardWinsList)(value)), dest);
                break;
            case 46:
                Write(((PbCRBJRoomMsgPara.CBJGameConfig)(value)), dest);
                break;
            case 47:
                Write(((PbCRBJRoomMsgPara.CBJPlayerInfo)(value)), dest);
                break;
            case 48:
                Write(((PbCRBJRoomMsgPara.CBJPlayerOprInfo)(value)), dest);
                break;
            case 49:
                Write(((PbCRBJRoomMsgPara.CBJPlayerPotWinInfo)(value)), dest);
                break;
            case 50:
                // Key 50 reaches the CBJPlayerResInfo writer, the counterpart of the reader at the
                // top of this file.
                Write(((PbCRBJRoomMsgPara.CBJPlayerResInfo)(value)), dest);
                break;
            case 51:
                // Key 51 reaches the CBJTableData writer defined above.
                Write(((PbCRBJRoomMsgPara.CBJTableData)(value)), dest);
                break;
        }
    }

    /// <summary>
    /// Routes a key to its type-specific reader. Message types cast value to the expected class, so
    /// a null value becomes a null instance and the reader builds a new object. Enum keys instead
    /// go through helper methods, because unboxing a null object to an enum would throw. An unknown
    /// key returns null.
    /// </summary>
    protected override object Deserialize(int key, object value, ProtoBuf.ProtoReader source) {
        switch (key) {
            // Keys 0 to 5 go through the _0 to _5 helpers instead of a direct cast, so that a null
            // value is handled without unboxing.
            case 0:
                return _0(value, source);
            case 1:
                return _1(value, source);
            case 2:
                return _2(value, source);
            case 3:
                return _3(value, source);
            case 4:
                return _4(value, source);
            case 5:
                return _5(value, source);
            case 6:
                // From key 6 on, a non-null value is passed on as the instance to merge into, so
                // fields already set and not present on the wire keep their values.
                return Read(((PbCRBJRoomMsgPara.BJNotifyGameNotify)(value)), source);
            case 7:
                return Read(((PbCRBJRoomMsgPara.BJNotifyGameNotifyDetail)(value)), source);
            case 8:
                return Read(((PbCRBJRoomMsgPara.BJNotifyParaCountDown)(value)), source);
            case 9:
                return Read(((PbCRBJRoomMsgPara.BJNotifyParaGameEnd)(value)), source);
            case 10:
                return Read(((PbCRBJRoomMsgPara.BJNotifyParaGameStart)(value)), source);
            case 11:
                return Read(((PbCRBJRoomMsgPara.BJNotifyParaMsgOnTable)(value)), source);
            case 12:
                return Read(((PbCRBJRoomMsgPara.BJNotifyParaPlayerEnter)(value)), source);
            case 13:
                return Read(((PbCRBJRoomMsgPara.BJNotifyParaPlayerExit)(value)), source);
            case 14:
                return Read(((PbCRBJRoomMsgPara.BJNotifyParaPlayerNeedOpr)(value)), source);
            case 15:
                return Read(((PbCRBJRoomMsgPara.BJNotifyParaPlayerOpr)(value)), source);
            case 16:
                return Read(((PbCRBJRoomMsgPara.BJNotifyParaTalkOnTable)(value)), source);
            case 17:
                return Read(((PbCRBJRoomMsgPara.BJNotifyParaUserAttrChange)(value)), source);
            case 18:
                return Read(((PbCRBJRoomMsgPara.BJReqParaChangeRoom)(value)), source);
            case 19:
                return Read(((PbCRBJRoomMsgPara.BJReqParaFetchRoom)(value)), source);
            case 20:
                return Read(((PbCRBJRoomMsgPara.BJReqParaLoginRoom)(value)), source);
            case 21:
                return Read(((PbCRBJRoomMsgPara.BJReqParaLogoutRoom)(value)), source);
            case 22:
                return Read(((PbCRBJRoomMsgPara.BJReqParaPlayerInfo)(value)), source);
            case 23:
                return Read(((PbCRBJRoomMsgPara.BJReqParaSitDown)(value)), source);
            case 24:
                return Read(((PbCRBJRoomMsgPara.BJReqParaStand)(value)), source);
            case 25:
                return Read(((PbCRBJRoomMsgPara.BJReqParaTalkOnTable)(value)), source);
            case 26:
                return Read(((PbCRBJRoomMsgPara.BJReqParaUserHeartBeat)(value)), source);
            case 27:
                return Read(((PbCRBJRoomMsgPara.BJReqParaUserOpr)(value)), source);
            case 28:
                return Read(((PbCRBJRoomMsgPara.BJRespParaChangeRoom)(value)), source);
            case 29:
                return Read(((PbCRBJRoomMsgPara.BJRespParaFetchRoom)(value)), source);
            case 30:
                return Read(((PbCRBJRoomMsgPara.BJRespParaLoginRoom)(value)), source);
            case 31:
                return Read(((PbCRBJRoomMsgPara.BJRespParaLogoutRoom)(value)), source);
            case 32:
                return Read(((PbCRBJRoomMsgPara.BJRespParaPlayerInfo)(value)), source);
            case 33:
                return Read(((PbCRBJRoomMsgPara.BJRespParaSitDown)(value)), source);
            case 34:
                return Read(((PbCRBJRoomMsgPara.BJRespParaStand)(value)), source);
            case 35:
                return Read(((PbCRBJRoomMsgPara.BJRespParaTalkOnTable)(value)), source);
            case 36:
                return Read(((PbCRBJRoomMsgPara.BJRespParaUserHeartBeat)(value)), source);
            case 37:
                return Read(((PbCRBJRoomMsgPara.BJRespParaUserOpr)(value)), source);
            case 38:
                return Read(((PbCRBJRoomMsgPara.BJRoomReqMsg)(value)), source);
            case 39:
                return Read(((PbCRBJRoomMsgPara.BJRoomReqProtocol)(value)), source);
            case 40:
                return Read(((PbCRBJRoomMsgPara.BJRoomRespMsg)(value)), source);
            case 41:
                return Read(((PbCRBJRoomMsgPara.BJRoomRespProtocol)(value)), source);
            case 42:
                return Read(((PbCRBJRoomMsgPara.CBJBetInfo)(value)), source);
            case 43:
                return Read(((PbCRBJRoomMsgPara.CBJCardsInfo)(value)), source);
            case 44:
                return Read(((PbCRBJRoomMsgPara.CBJCardWinsInfo)(value)), source);
            case 45:
                return Read(((PbCRBJRoomMsgPara.CBJCardWinsList)(value)), source);
            case 46:
                return Read(((PbCRBJRoomMsgPara.CBJGameConfig)(value)), source);
            case 47:
                return Read(((PbCRBJRoomMsgPara.CBJPlayerInfo)(value)), source);
            case 48:
                return Read(((PbCRBJRoomMsgPara.CBJPlayerOprInfo)(value)), source);
            case 49:
                return Read(((PbCRBJRoomMsgPara.CBJPlayerPotWinInfo)(value)), source);
            case 50:
                // Key 50 reaches the CBJPlayerResInfo reader shown first in this file.
                return Read(((PbCRBJRoomMsgPara.CBJPlayerResInfo)(value)), source);
            case 51:
                // Key 51 reaches the CBJTableData reader shown above.
                return Read(((PbCRBJRoomMsgPara.CBJTableData)(value)), source);
        }
        // Reached only for keys outside 0 to 51; the caller receives null instead of an exception.
        return null;
    }

    /// <summary>
    /// Adapter for key 0 that accepts an untyped, possibly null value and returns the boxed result
    /// of the BJ_GAME_NOTIFY reader.
    /// </summary>
    internal static object _0(object instance, ProtoBuf.ProtoReader source) {
        // A non-null value is unboxed and passed on as the starting value.
        if ((instance != null))
            return Read(((PbCRBJRoomMsgPara.BJ_GAME_NOTIFY)(instance)), source); 
        // With no starting value, the enum's default (its zero value) is passed instead, because
        // null cannot be unboxed to an enum.
        return Read(default(PbCRBJRoomMsgPara.BJ_GAME_NOTIFY), source);
    }
}
