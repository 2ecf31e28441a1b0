/*
 * Converts room-message objects to and from the protobuf wire format through protobuf-net's
 * ProtoWriter and ProtoReader. It holds Write and Read pairs for CBJGameConfig, CBJPlayerInfo,
 * CBJPlayerOprInfo and CBJPlayerPotWinInfo, plus Write for CBJPlayerResInfo. Each Write emits its
 * non-zero scalars and non-null arrays in ascending field-number order, then appends any stored
 * extension data. Each Read loops over field headers until the message or sub-item ends, creates
 * its target only when first needed, dispatches on the field number, and keeps unmatched numbers
 * as extension data. Nested bet lists go through the CBJBetInfo overloads, wrapped in
 * StartSubItem/EndSubItem token pairs that must stay balanced on the shared writer or reader.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021

using scg = global::System.Collections.Generic;

public sealed partial class PbCRBJRoomMsgParaSerializer : global::ProtoBuf.Meta.TypeModel {
  /// <summary>
  /// Writes the scalar fields with each zero value skipped, so an all-zero config emits only its
  /// extension data. Field numbers 7, 10 and 11 are never emitted. Each number here must match its
  /// case label in the Read switch below.
  /// </summary>
  private static void Write(global::PbCRBJRoomMsgPara.CBJGameConfig obj, global::ProtoBuf.ProtoWriter dest) {
    // An exact type match is required, and a subclass instance is rejected through
    // ThrowUnexpectedSubtype, because this method only knows the fields of CBJGameConfig itself.
    if (obj.GetType() != typeof(global::PbCRBJRoomMsgPara.CBJGameConfig)) {
      global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PbCRBJRoomMsgPara.CBJGameConfig), obj.GetType());
    }
    // One int local is reused for every 32-bit field. Zero counts as absent: nothing is written,
    // and Read then leaves that member untouched, so the wire cannot tell an explicit zero from an
    // unset field.
    int num = obj.game_id;
    if (num != 0) {
      // The header is (field << 3) | wire type, so field 1 as Variant is the single byte 0x08.
      // Under the protobuf int32 rule, a negative value written by WriteInt32 takes ten bytes.
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
    }
    num = obj.room_type;
    if (num != 0) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
    }
    num = obj.room_level;
    if (num != 0) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
    }
    num = obj.ticket;
    if (num != 0) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
    }
    num = obj.basic_score;
    if (num != 0) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
    }
    num = obj.game_start_count_down_time;
    if (num != 0) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
    }
    // The numbering jumps from 6 to 8 here. The Read switch maps 8 back to
    // deal_card_count_down_time, so changing either side alone would swap members on the wire.
    num = obj.deal_card_count_down_time;
    if (num != 0) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
    }
    num = obj.user_opr_count_down_time;
    if (num != 0) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
    }
    // Each element gets its own header, which is the unpacked form, and zero elements are written
    // too. For example, [2, 5] becomes 0x60 0x02 0x60 0x05, because field 12 with Variant gives
    // header 96. A null list and an empty list both write nothing.
    scg::List<int> bet_multi_array = obj.bet_multi_list;
    if (bet_multi_array != null) {
      scg::List<int> arr = bet_multi_array;
      foreach (var bet_multi in arr) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(bet_multi, dest);
      }
    }
    // The 64-bit fields use a separate long local and WriteInt64, with the same rule of skipping
    // zero.
    long lnum = obj.min_ante;
    if (lnum != 0L) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt64(lnum, dest);
    }
    lnum = obj.max_bet;
    if (lnum != 0L) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt64(lnum, dest);
    }

    // Unknown fields that Read's default branch stored on the object are written back last, so
    // fields this code does not map survive a read followed by a write.
    global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
  }

  /// <summary>
  /// Merges wire data into obj, or into a new instance when obj is null, and returns it. The loop
  /// ends when ReadFieldHeader returns zero or less, which marks the end of the message or of the
  /// current sub-item.
  /// </summary>
  private static global::PbCRBJRoomMsgPara.CBJGameConfig Read(global::PbCRBJRoomMsgPara.CBJGameConfig obj, global::ProtoBuf.ProtoReader source) {
    int num;
    while ((num = source.ReadFieldHeader()) > 0) {
      switch (num) {
        case 1: {
          // Every case creates the instance on its first field and registers it with NoteObject.
          // The same block repeats in each branch because any field may arrive first.
          if (obj == null) {
            global::PbCRBJRoomMsgPara.CBJGameConfig tmp_obj = new global::PbCRBJRoomMsgPara.CBJGameConfig();
            global::ProtoBuf.ProtoReader.NoteObject(tmp_obj, source);
            obj = tmp_obj;
          }
          // num is reused to hold the value. The loop condition reloads it from the next header,
          // so overwriting it here does not disturb the dispatch.
          num = source.ReadInt32();
          obj.game_id = num;
          break;
        }
        case 2: {
          if (obj == null) {
            global::PbCRBJRoomMsgPara.CBJGameConfig tmp_obj = new global::PbCRBJRoomMsgPara.CBJGameConfig();
            global::ProtoBuf.ProtoReader.NoteObject(tmp_obj, source);
            obj = tmp_obj;
          }
          num = source.ReadInt32();
          obj.room_type = num;
          break;
        }
        case 3: {
          if (obj == null) {
            global::PbCRBJRoomMsgPara.CBJGameConfig tmp_obj = new global::PbCRBJRoomMsgPara.CBJGameConfig();
            global::ProtoBuf.ProtoReader.NoteObject(tmp_obj, source);
            obj = tmp_obj;
          }
          num = source.ReadInt32();
          obj.room_level = num;
          break;
        }
        case 4: {
          if (obj == null) {
            global::PbCRBJRoomMsgPara.CBJGameConfig tmp_obj = new global::PbCRBJRoomMsgPara.CBJGameConfig();
            global::ProtoBuf.ProtoReader.NoteObject(tmp_obj, source);
            obj = tmp_obj;
          }
          num = source.ReadInt32();
          obj.ticket = num;
          break;
        }
        case 5: {
          if (obj == null) {
            global::PbCRBJRoomMsgPara.CBJGameConfig tmp_obj = new global::PbCRBJRoomMsgPara.CBJGameConfig();
            global::ProtoBuf.ProtoReader.NoteObject(tmp_obj, source);
            obj = tmp_obj;
          }
          num = source.ReadInt32();
          obj.basic_score = num;
          break;
        }
        case 6: {
          if (obj == null) {
            global::PbCRBJRoomMsgPara.CBJGameConfig tmp_obj = new global::PbCRBJRoomMsgPara.CBJGameConfig();
            global::ProtoBuf.ProtoReader.NoteObject(tmp_obj, source);
            obj = tmp_obj;
          }
          num = source.ReadInt32();
          obj.game_start_count_down_time = num;
          break;
        }
        // Case 8 follows case 6 because the Write method assigns number 8 to this member. A field
        // 7 arriving on the wire goes to the default branch.
        case 8: {
          if (obj == null) {
            global::PbCRBJRoomMsgPara.CBJGameConfig tmp_obj = new global::PbCRBJRoomMsgPara.CBJGameConfig();
            global::ProtoBuf.ProtoReader.NoteObject(tmp_obj, source);
            obj = tmp_obj;
          }
          num = source.ReadInt32();
          obj.deal_card_count_down_time = num;
          break;
        }
        case 9: {
          if (obj == null) {
            global::PbCRBJRoomMsgPara.CBJGameConfig tmp_obj = new global::PbCRBJRoomMsgPara.CBJGameConfig();
            global::ProtoBuf.ProtoReader.NoteObject(tmp_obj, source);
            obj = tmp_obj;
          }
          num = source.ReadInt32();
          obj.user_opr_count_down_time = num;
          break;
        }
        // This repeated int field accepts both encodings, unpacked Variant values and a packed
        // length-delimited block, so either form from a peer decodes to the same values.
        case 12: {
          if (obj == null) {
            global::PbCRBJRoomMsgPara.CBJGameConfig tmp_obj = new global::PbCRBJRoomMsgPara.CBJGameConfig();
            global::ProtoBuf.ProtoReader.NoteObject(tmp_obj, source);
            obj = tmp_obj;
          }
          // New values are added after any items already in the list held by obj; existing items
          // are not cleared first.
          var tmp_bet_multi_array = obj.bet_multi_list;
          if (tmp_bet_multi_array == null) {
            tmp_bet_multi_array = new scg::List<int>();
          }
          // Unpacked path: read the current value, then keep consuming directly following headers
          // with the same field number. TryReadFieldHeader leaves any other header for the outer
          // loop.
          if (source.WireType != global::ProtoBuf.WireType.String) {
            num = source.FieldNumber;
            do {
              tmp_bet_multi_array.Add(source.ReadInt32());
            } while (source.TryReadFieldHeader(num));
          } else {
            // Packed path: the block is opened as a sub-item, and varints are read until its byte
            // length is used up. The token must be handed back to EndSubItem to restore the outer
            // length limit.
            var tmp_token_2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source)) {
              tmp_bet_multi_array.Add(source.ReadInt32());
            }
            global::ProtoBuf.ProtoReader.EndSubItem(tmp_token_2, source);
          }
          break;
        }
        case 13: {
          if (obj == null) {
            global::PbCRBJRoomMsgPara.CBJGameConfig tmp_obj = new global::PbCRBJRoomMsgPara.CBJGameConfig();
            global::ProtoBuf.ProtoReader.NoteObject(tmp_obj, source);
            obj = tmp_obj;
          }
          long lnum = source.ReadInt64();
          obj.min_ante = lnum;
          break;
        }
        case 14: {
          if (obj == null) {
            global::PbCRBJRoomMsgPara.CBJGameConfig tmp_obj = new global::PbCRBJRoomMsgPara.CBJGameConfig();
            global::ProtoBuf.ProtoReader.NoteObject(tmp_obj, source);
            obj = tmp_obj;
          }
          long lnum = source.ReadInt64();
          obj.max_bet = lnum;
          break;
        }
        // Any field number not matched above, including 7, 10 and 11, is stored as extension data
        // on the object instead of being dropped.
        default:
          if (obj == null) {
            global::PbCRBJRoomMsgPara.CBJGameConfig tmp_obj = new global::PbCRBJRoomMsgPara.CBJGameConfig();
            global::ProtoBuf.ProtoReader.NoteObject(tmp_obj, source);
            obj = tmp_obj;
          }
          source.AppendExtensionData(obj);
          break;
      }
    }
    // A message with no fields at all still yields a new registered instance, so a null obj never
    // comes back as null.
    if (obj == null) {
            global::PbCRBJRoomMsgPara.CBJGameConfig tmp_obj = new global::PbCRBJRoomMsgPara.CBJGameConfig();
            global::ProtoBuf.ProtoReader.NoteObject(tmp_obj, source);
            obj = tmp_obj;
    }
    return obj;
  }

  /// <summary>
  /// Writes the ids, status, seat and money fields, with zero values skipped, then the nested bet
  /// records as field 11 and the raw strinfo bytes as field 12.
  /// </summary>
  private static void Write(global::PbCRBJRoomMsgPara.CBJPlayerInfo obj, global::ProtoBuf.ProtoWriter dest) {
    if (obj.GetType() != typeof(global::PbCRBJRoomMsgPara.CBJPlayerInfo)) {
      global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PbCRBJRoomMsgPara.CBJPlayerInfo), obj.GetType());
    }
    // lid and uid are independent int fields 1 and 2, and each is omitted when zero.
    int num = obj.lid;
    if (num != 0) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
    }
    num = obj.uid;
    if (num != 0) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
    }
    // BJ_PLAYER_NOT_IN_GAME is the default state and is never put on the wire. Only BJ_PLAYER_IN_GAME_NORMAL is written, as
    // the value 1.
    var tmp_status = obj.status;
    if (tmp_status != global::PbCRBJRoomMsgPara.BJ_PLAYER_STATE.BJ_PLAYER_NOT_IN_GAME) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
      global::PbCRBJRoomMsgPara.BJ_PLAYER_STATE tmp_status_value = tmp_status;
      {
        if (tmp_status_value == global::PbCRBJRoomMsgPara.BJ_PLAYER_STATE.BJ_PLAYER_NOT_IN_GAME) {
            global::ProtoBuf.ProtoWriter.WriteInt32((int) 0, dest);
          
        } else if (tmp_status_value == global::PbCRBJRoomMsgPara.BJ_PLAYER_STATE.BJ_PLAYER_IN_GAME_NORMAL) {
            global::ProtoBuf.ProtoWriter.WriteInt32((int) 1, dest);
          
        } else {
          // Any enum value other than the two known members throws here, so an integer cast to
          // BJ_PLAYER_STATE outside those members cannot reach the wire.
          global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, tmp_status_value);
        }
      }
    }
    // seat_id is omitted when zero, so on the wire a seat numbered zero looks the same as a
    // missing seat.
    num = obj.seat_id;
    if (num != 0) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
    }
    // The money fields are 64-bit and are written through WriteInt64 as fields 5 and 6.
    long lnum = obj.money;
    if (lnum != 0L) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt64(lnum, dest);
    }
    lnum = obj.bet_total_money;
    if (lnum != 0L) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt64(lnum, dest);
    }
    // Each CBJBetInfo becomes its own length-delimited field 11. StartSubItem opens the frame, the
    // CBJBetInfo Write overload fills the body, and EndSubItem closes the frame with the returned
    // token.
    scg::List<global::PbCRBJRoomMsgPara.CBJBetInfo> bet_array = obj.bet_array;
    if (bet_array != null) {
      scg::List<global::PbCRBJRoomMsgPara.CBJBetInfo> arr = bet_array;
      foreach (var bet_array_i in arr) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, dest);
        var tmp_token = global::ProtoBuf.ProtoWriter.StartSubItem(bet_array_i, dest);
        global::PbCRBJRoomMsgParaSerializer.Write(bet_array_i, dest);
        global::ProtoBuf.ProtoWriter.EndSubItem(tmp_token, dest);
      }
    }
    // Only null skips strinfo. A zero-length array is still written as field 12 with length 0,
    // unlike the scalars, which skip zero.
    byte[] bytevalue = obj.strinfo;
    if (bytevalue != null) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.String, dest);
      global::ProtoBuf.ProtoWriter.WriteBytes(bytevalue, dest);
    }

    global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
  }

  /// <summary>
  /// Reads with the same lazy-creation and merge pattern as the config reader, and decodes status
  /// through an explicit integer-to-enum mapping.
  /// </summary>
  private static global::PbCRBJRoomMsgPara.CBJPlayerInfo Read(global::PbCRBJRoomMsgPara.CBJPlayerInfo obj, global::ProtoBuf.ProtoReader source) {
    // Holds the last decoded status. It is declared outside the loop so the case block can assign
    // it before copying it to obj.
    global::PbCRBJRoomMsgPara.BJ_PLAYER_STATE tmp_status = default;
    int num;
    while ((num = source.ReadFieldHeader()) > 0) {
      switch (num) {
        case 1: {
          if (obj == null) {
            global::PbCRBJRoomMsgPara.CBJPlayerInfo tmp_obj = new global::PbCRBJRoomMsgPara.CBJPlayerInfo();
            global::ProtoBuf.ProtoReader.NoteObject(tmp_obj, source);
            obj = tmp_obj;
          }
          num = source.ReadInt32();
          obj.lid = num;
          break;
        }
        case 2: {
          if (obj == null) {
            global::PbCRBJRoomMsgPara.CBJPlayerInfo tmp_obj = new global::PbCRBJRoomMsgPara.CBJPlayerInfo();
            global::ProtoBuf.ProtoReader.NoteObject(tmp_obj, source);
            obj = tmp_obj;
          }
          num = source.ReadInt32();
          obj.uid = num;
          break;
        }
        case 3: {
          if (obj == null) {
            global::PbCRBJRoomMsgPara.CBJPlayerInfo tmp_obj = new global::PbCRBJRoomMsgPara.CBJPlayerInfo();
            global::ProtoBuf.ProtoReader.NoteObject(tmp_obj, source);
            obj = tmp_obj;
          }
          num = source.ReadInt32();
          { global::PbCRBJRoomMsgPara.BJ_PLAYER_STATE tmp_status_value;
            // Wire value 0 maps to BJ_PLAYER_NOT_IN_GAME and 1 maps to BJ_PLAYER_IN_GAME_NORMAL.
            // Any other number, such as 2, reaches ThrowEnumException.
            if (num == 0) {
            tmp_status_value = global::PbCRBJRoomMsgPara.BJ_PLAYER_STATE.BJ_PLAYER_NOT_IN_GAME;
            
          } else if (num == 1) {
            tmp_status_value = global::PbCRBJRoomMsgPara.BJ_PLAYER_STATE.BJ_PLAYER_IN_GAME_NORMAL;
            
          } else {
              source.ThrowEnumException(typeof(global::PbCRBJRoomMsgPara.BJ_PLAYER_STATE), num);
            // Keeps the variable definitely assigned under C# rules after the throw call.
            tmp_status_value = default;
          }
          tmp_status = tmp_status_value;
          }
          obj.status = tmp_status;
          break;
        }
        case 4: {
          if (obj == null) {
            global::PbCRBJRoomMsgPara.CBJPlayerInfo tmp_obj = new global::PbCRBJRoomMsgPara.CBJPlayerInfo();
            global::ProtoBuf.ProtoReader.NoteObject(tmp_obj, source);
            obj = tmp_obj;
          }
          num = source.ReadInt32();
          obj.seat_id = num;
          break;
        }
        case 5: {
          if (obj == null) {
            global::PbCRBJRoomMsgPara.CBJPlayerInfo tmp_obj = new global::PbCRBJRoomMsgPara.CBJPlayerInfo();
            global::ProtoBuf.ProtoReader.NoteObject(tmp_obj, source);
            obj = tmp_obj;
          }
          long lnum = source.ReadInt64();
          obj.money = lnum;
          break;
        }
        case 6: {
          if (obj == null) {
            global::PbCRBJRoomMsgPara.CBJPlayerInfo tmp_obj = new global::PbCRBJRoomMsgPara.CBJPlayerInfo();
            global::ProtoBuf.ProtoReader.NoteObject(tmp_obj, source);
            obj = tmp_obj;
          }
          long lnum = source.ReadInt64();
          obj.bet_total_money = lnum;
          break;
        }
        // Bet records arrive as length-delimited field 11. Each pass opens a sub-item, reads one
        // CBJBetInfo starting from no instance, closes the sub-item and adds the record.
        // Consecutive field-11 headers are consumed in the same loop.
        case 11: {
          if (obj == null) {
            global::PbCRBJRoomMsgPara.CBJPlayerInfo tmp_obj = new global::PbCRBJRoomMsgPara.CBJPlayerInfo();
            global::ProtoBuf.ProtoReader.NoteObject(tmp_obj, source);
            obj = tmp_obj;
          }
          var tmp_bet_array = obj.bet_array;
          if (tmp_bet_array == null) {
            tmp_bet_array = new scg::List<global::PbCRBJRoomMsgPara.CBJBetInfo>();
          }
          num = source.FieldNumber;
          do {
            scg::List<global::PbCRBJRoomMsgPara.CBJBetInfo> tmp_bet_array_3 = tmp_bet_array;
            var tmp_token_3 = global::ProtoBuf.ProtoReader.StartSubItem(source);
            global::PbCRBJRoomMsgPara.CBJBetInfo bet_array_3 = global::PbCRBJRoomMsgParaSerializer.Read(default(global::PbCRBJRoomMsgPara.CBJBetInfo), source);
            global::ProtoBuf.ProtoReader.EndSubItem(tmp_token_3, source);
            tmp_bet_array_3.Add(bet_array_3);
          } while (source.TryReadFieldHeader(num));
          break;
        }
        case 12: {
          if (obj == null) {
            global::PbCRBJRoomMsgPara.CBJPlayerInfo tmp_obj = new global::PbCRBJRoomMsgPara.CBJPlayerInfo();
            global::ProtoBuf.ProtoReader.NoteObject(tmp_obj, source);
            obj = tmp_obj;
          }
          // AppendBytes receives the current array, so a second field 12 in the same message
          // extends the bytes instead of replacing them. The result is stored only when it is
          // non-null.
          var tmp_strinfo = global::ProtoBuf.ProtoReader.AppendBytes(obj.strinfo, source);
          if (tmp_strinfo != null) {
            obj.strinfo = tmp_strinfo;
          }
          break;
        }
        default:
          if (obj == null) {
            global::PbCRBJRoomMsgPara.CBJPlayerInfo tmp_obj = new global::PbCRBJRoomMsgPara.CBJPlayerInfo();
            global::ProtoBuf.ProtoReader.NoteObject(tmp_obj, source);
            obj = tmp_obj;
          }
          source.AppendExtensionData(obj);
          break;
      }
    }
    if (obj == null) {
            global::PbCRBJRoomMsgPara.CBJPlayerInfo tmp_obj = new global::PbCRBJRoomMsgPara.CBJPlayerInfo();
            global::ProtoBuf.ProtoReader.NoteObject(tmp_obj, source);
            obj = tmp_obj;
    }
    return obj;
  }

  /// <summary>
  /// Writes two int fields and one long in field order 1 to 4, each omitted when zero, then the
  /// extension data.
  /// </summary>
  private static void Write(global::PbCRBJRoomMsgPara.CBJPlayerOprInfo obj, global::ProtoBuf.ProtoWriter dest) {
    if (obj.GetType() != typeof(global::PbCRBJRoomMsgPara.CBJPlayerOprInfo)) {
      global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PbCRBJRoomMsgPara.CBJPlayerOprInfo), obj.GetType());
    }
    // uid is field 1 here, while CBJPlayerInfo uses field 2 for its uid, so numbers cannot be
    // carried over between these messages.
    int num = obj.uid;
    if (num != 0) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
    }
    num = obj.opr_type;
    if (num != 0) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
    }
    num = obj.opr_param;
    if (num != 0) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
    }
    long lnum = obj.opr_money;
    if (lnum != 0L) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt64(lnum, dest);
    }

    global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
  }

  /// <summary>
  /// Reads into obj or a new instance. Fields missing from the wire keep obj's existing values, so
  /// passing in a populated object merges into it.
  /// </summary>
  private static global::PbCRBJRoomMsgPara.CBJPlayerOprInfo Read(global::PbCRBJRoomMsgPara.CBJPlayerOprInfo obj, global::ProtoBuf.ProtoReader source) {
    int num;
    // Field numbers above 4 go to the default branch and are kept as extension data for a later
    // Write.
    while ((num = source.ReadFieldHeader()) > 0) {
      switch (num) {
        case 1: {
          if (obj == null) {
            global::PbCRBJRoomMsgPara.CBJPlayerOprInfo tmp_obj = new global::PbCRBJRoomMsgPara.CBJPlayerOprInfo();
            global::ProtoBuf.ProtoReader.NoteObject(tmp_obj, source);
            obj = tmp_obj;
          }
          num = source.ReadInt32();
          obj.uid = num;
          break;
        }
        case 2: {
          if (obj == null) {
            global::PbCRBJRoomMsgPara.CBJPlayerOprInfo tmp_obj = new global::PbCRBJRoomMsgPara.CBJPlayerOprInfo();
            global::ProtoBuf.ProtoReader.NoteObject(tmp_obj, source);
            obj = tmp_obj;
          }
          num = source.ReadInt32();
          obj.opr_type = num;
          break;
        }
        case 3: {
          if (obj == null) {
            global::PbCRBJRoomMsgPara.CBJPlayerOprInfo tmp_obj = new global::PbCRBJRoomMsgPara.CBJPlayerOprInfo();
            global::ProtoBuf.ProtoReader.NoteObject(tmp_obj, source);
            obj = tmp_obj;
          }
          num = source.ReadInt32();
          obj.opr_param = num;
          break;
        }
        case 4: {
          if (obj == null) {
            global::PbCRBJRoomMsgPara.CBJPlayerOprInfo tmp_obj = new global::PbCRBJRoomMsgPara.CBJPlayerOprInfo();
            global::ProtoBuf.ProtoReader.NoteObject(tmp_obj, source);
            obj = tmp_obj;
          }
          long lnum = source.ReadInt64();
          obj.opr_money = lnum;
          break;
        }
        default:
          if (obj == null) {
            global::PbCRBJRoomMsgPara.CBJPlayerOprInfo tmp_obj = new global::PbCRBJRoomMsgPara.CBJPlayerOprInfo();
            global::ProtoBuf.ProtoReader.NoteObject(tmp_obj, source);
            obj = tmp_obj;
          }
          source.AppendExtensionData(obj);
          break;
      }
    }
    if (obj == null) {
            global::PbCRBJRoomMsgPara.CBJPlayerOprInfo tmp_obj = new global::PbCRBJRoomMsgPara.CBJPlayerOprInfo();
            global::ProtoBuf.ProtoReader.NoteObject(tmp_obj, source);
            obj = tmp_obj;
    }
    return obj;
  }

  /// <summary>
  /// Writes fields 1, 2, 8 and 12. win_pot_money uses number 8, the same number CBJPlayerResInfo
  /// uses for its win_pot_money.
  /// </summary>
  private static void Write(global::PbCRBJRoomMsgPara.CBJPlayerPotWinInfo obj, global::ProtoBuf.ProtoWriter dest) {
    if (obj.GetType() != typeof(global::PbCRBJRoomMsgPara.CBJPlayerPotWinInfo)) {
      global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PbCRBJRoomMsgPara.CBJPlayerPotWinInfo), obj.GetType());
    }
    int num = obj.uid;
    if (num != 0) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
    }
    long lnum = obj.money;
    if (lnum != 0L) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt64(lnum, dest);
    }
    lnum = obj.win_pot_money;
    if (lnum != 0L) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt64(lnum, dest);
    }
    byte[] bytevalue = obj.strinfo;
    // As in CBJPlayerInfo, only a null array is skipped. An empty one is still framed as field 12
    // with length 0.
    if (bytevalue != null) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.String, dest);
      global::ProtoBuf.ProtoWriter.WriteBytes(bytevalue, dest);
    }

    global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
  }

  /// <summary>
  /// Numbers 3 to 7 and 9 to 11 have no case, so they fall to the default branch and are kept as
  /// extension data.
  /// </summary>
  private static global::PbCRBJRoomMsgPara.CBJPlayerPotWinInfo Read(global::PbCRBJRoomMsgPara.CBJPlayerPotWinInfo obj, global::ProtoBuf.ProtoReader source) {
    int num;
    while ((num = source.ReadFieldHeader()) > 0) {
      switch (num) {
        case 1: {
          if (obj == null) {
            global::PbCRBJRoomMsgPara.CBJPlayerPotWinInfo tmp_obj = new global::PbCRBJRoomMsgPara.CBJPlayerPotWinInfo();
            global::ProtoBuf.ProtoReader.NoteObject(tmp_obj, source);
            obj = tmp_obj;
          }
          num = source.ReadInt32();
          obj.uid = num;
          break;
        }
        case 2: {
          if (obj == null) {
            global::PbCRBJRoomMsgPara.CBJPlayerPotWinInfo tmp_obj = new global::PbCRBJRoomMsgPara.CBJPlayerPotWinInfo();
            global::ProtoBuf.ProtoReader.NoteObject(tmp_obj, source);
            obj = tmp_obj;
          }
          // money is read as a 64-bit varint and overwrites any earlier value, so if field 2
          // repeats, the last occurrence wins.
          long lnum = source.ReadInt64();
          obj.money = lnum;
          break;
        }
        case 8: {
          if (obj == null) {
            global::PbCRBJRoomMsgPara.CBJPlayerPotWinInfo tmp_obj = new global::PbCRBJRoomMsgPara.CBJPlayerPotWinInfo();
            global::ProtoBuf.ProtoReader.NoteObject(tmp_obj, source);
            obj = tmp_obj;
          }
          long lnum = source.ReadInt64();
          obj.win_pot_money = lnum;
          break;
        }
        case 12: {
          if (obj == null) {
            global::PbCRBJRoomMsgPara.CBJPlayerPotWinInfo tmp_obj = new global::PbCRBJRoomMsgPara.CBJPlayerPotWinInfo();
            global::ProtoBuf.ProtoReader.NoteObject(tmp_obj, source);
            obj = tmp_obj;
          }
          // Passing the existing strinfo lets repeated field-12 chunks join together. A null
          // result leaves the member as it was.
          var tmp_strinfo = global::ProtoBuf.ProtoReader.AppendBytes(obj.strinfo, source);
          if (tmp_strinfo != null) {
            obj.strinfo = tmp_strinfo;
          }
          break;
        }
        default:
          if (obj == null) {
            global::PbCRBJRoomMsgPara.CBJPlayerPotWinInfo tmp_obj = new global::PbCRBJRoomMsgPara.CBJPlayerPotWinInfo();
            global::ProtoBuf.ProtoReader.NoteObject(tmp_obj, source);
            obj = tmp_obj;
          }
          source.AppendExtensionData(obj);
          break;
      }
    }
    // An empty input still produces a registered instance rather than null.
    if (obj == null) {
            global::PbCRBJRoomMsgPara.CBJPlayerPotWinInfo tmp_obj = new global::PbCRBJRoomMsgPara.CBJPlayerPotWinInfo();
            global::ProtoBuf.ProtoReader.NoteObject(tmp_obj, source);
            obj = tmp_obj;
    }
    return obj;
  }

  /// <summary>
  /// Writes the id, seven money amounts and two experience counters, each skipped when zero, then
  /// the bet records. Bets use field 12 here rather than field 11 as in CBJPlayerInfo.
  /// </summary>
  private static void Write(global::PbCRBJRoomMsgPara.CBJPlayerResInfo obj, global::ProtoBuf.ProtoWriter dest) {
    if (obj.GetType() != typeof(global::PbCRBJRoomMsgPara.CBJPlayerResInfo)) {
      global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PbCRBJRoomMsgPara.CBJPlayerResInfo), obj.GetType());
    }
    int num = obj.uid;
    if (num != 0) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
    }
    long lnum = obj.money;
    if (lnum != 0L) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt64(lnum, dest);
    }
    lnum = obj.turn_money;
    if (lnum != 0L) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt64(lnum, dest);
    }
    lnum = obj.bet_total_money;
    if (lnum != 0L) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt64(lnum, dest);
    }
    lnum = obj.bet_turn_money;
    if (lnum != 0L) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt64(lnum, dest);
    }
    lnum = obj.fee_money;
    if (lnum != 0L) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt64(lnum, dest);
    }
    lnum = obj.fee_pot_money;
    if (lnum != 0L) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt64(lnum, dest);
    }
    lnum = obj.win_pot_money;
    if (lnum != 0L) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt64(lnum, dest);
    }
    // exp and turn_exp are 32-bit fields 10 and 11. Number 9 is never written by this method.
    num = obj.exp;
    if (num != 0) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
    }
    num = obj.turn_exp;
    if (num != 0) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
    }
    // Same sub-item framing as the CBJPlayerInfo bet list, but under field 12. A null list writes
    // nothing.
    scg::List<global::PbCRBJRoomMsgPara.CBJBetInfo> bet_array = obj.bet_array;
    if (bet_array != null) {
      scg::List<global::PbCRBJRoomMsgPara.CBJBetInfo> arr = bet_array;
      foreach (var bet_array_i in arr) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.String, dest);
        var tmp_token = global::ProtoBuf.ProtoWriter.StartSubItem(bet_array_i, dest);
        global::PbCRBJRoomMsgParaSerializer.Write(bet_array_i, dest);
        global::ProtoBuf.ProtoWriter.EndSubItem(tmp_token, dest);
      }
    }

    // Extension data goes last, after every mapped field, as in the other Write methods.
    global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
  }
}

#pragma warning restore CS1591, CS0612, CS0618, CS3021
