  /*
   * Converts a notification detail message and three of its parameter messages to and from the
   * protocol buffer wire format through protobuf-net's ProtoWriter and ProtoReader. Each Write
   * overload refuses subclasses. It then emits only the fields that are set: nested messages go
   * out as length-delimited blocks bracketed by StartSubItem and EndSubItem, and the matching
   * Write overload fills each block. Each Read overload loops over field headers, creates its
   * object only when it first needs one, and dispatches on the field number to the matching nested
   * Read. Fields it does not recognise are kept as extension data, and every Write appends that
   * data again at the end, so unknown fields survive a read/write round trip.
   */
  using System;
  
  using ProtoBuf;
  using ProtoBuf.Meta;
  
  using PbCRBJRoomMsgPara;

  /// <summary>
  /// Strong-typed model for the contract 'PbCRBJRoomMsgPara'
  /// </summary>
  public sealed partial class PbCRBJRoomMsgParaSerializer : ProtoBuf.Meta.TypeModel
  {
      /// <summary>
      /// Writes each non-null sub-message under its own field number (1, 2, 3, 5, 6, then 9 through
      /// 14). A null member produces no bytes at all, so the reader leaves that member untouched.
      /// Field numbers 4, 7 and 8 are never produced by this method.
      /// </summary>
      private static void Write(BJNotifyGameNotifyDetail value, ProtoBuf.ProtoWriter writer)
      {
          // The field layout below fits exactly this type, so any derived instance is rejected
          // with an exception instead of being silently written as the base type.
          if(value.GetType() != typeof(BJNotifyGameNotifyDetail)) TypeModel.ThrowUnexpectedSubtype(typeof(BJNotifyGameNotifyDetail), value.GetType());
          // One token variable serves every branch, which only works because each StartSubItem is
          // closed by its EndSubItem before the next branch opens another.
          SubItemToken token;
          if(value.wait_count_down_data != null)
          {
              // WireType.String means length-delimited. StartSubItem opens a block whose length
              // prefix EndSubItem completes once the nested Write has finished, so the two calls
              // must always come in pairs around the nested Write.
              ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
              token = ProtoWriter.StartSubItem(value.wait_count_down_data, writer);
              // The cast picks the BJNotifyParaCountDown overload of Write at compile time; the
              // same overload serves field 2 as well.
              Write((BJNotifyParaCountDown)value.wait_count_down_data, writer);
              ProtoWriter.EndSubItem(token, writer);
          }
          if(value.game_start_count_down_data != null)
          {
              ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
              token = ProtoWriter.StartSubItem(value.game_start_count_down_data, writer);
              // Both count-down members share one layout, so only the field number (1 versus 2)
              // tells the reader which member the block belongs to.
              Write((BJNotifyParaCountDown)value.game_start_count_down_data, writer);
              ProtoWriter.EndSubItem(token, writer);
          }
          if(value.game_start_data != null)
          {
              ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
              token = ProtoWriter.StartSubItem(value.game_start_data, writer);
              Write((BJNotifyParaGameStart)value.game_start_data, writer);
              ProtoWriter.EndSubItem(token, writer);
          }
          if(value.player_need_opr_data != null)
          {
              ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
              token = ProtoWriter.StartSubItem(value.player_need_opr_data, writer);
              // Field 5 follows field 3 directly; the reader's switch has no case for 4, so a
              // field 4 from elsewhere would land in extension data.
              Write((BJNotifyParaPlayerNeedOpr)value.player_need_opr_data, writer);
              ProtoWriter.EndSubItem(token, writer);
          }
          if(value.player_opr_data != null)
          {
              ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
              token = ProtoWriter.StartSubItem(value.player_opr_data, writer);
              Write((BJNotifyParaPlayerOpr)value.player_opr_data, writer);
              ProtoWriter.EndSubItem(token, writer);
          }
          if(value.game_end_data != null)
          {
              ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
              token = ProtoWriter.StartSubItem(value.game_end_data, writer);
              // Game-end blocks are written through the overload further down that handles
              // repeated lists and 64-bit totals.
              Write((BJNotifyParaGameEnd)value.game_end_data, writer);
              ProtoWriter.EndSubItem(token, writer);
          }
          if(value.player_enter_data != null)
          {
              ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
              token = ProtoWriter.StartSubItem(value.player_enter_data, writer);
              Write((BJNotifyParaPlayerEnter)value.player_enter_data, writer);
              ProtoWriter.EndSubItem(token, writer);
          }
          if(value.player_exit_data != null)
          {
              ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
              token = ProtoWriter.StartSubItem(value.player_exit_data, writer);
              Write((BJNotifyParaPlayerExit)value.player_exit_data, writer);
              ProtoWriter.EndSubItem(token, writer);
          }
          if(value.player_chat_data != null)
          {
              ProtoWriter.WriteFieldHeader(12, WireType.String, writer);
              token = ProtoWriter.StartSubItem(value.player_chat_data, writer);
              Write((BJNotifyParaTalkOnTable)value.player_chat_data, writer);
              ProtoWriter.EndSubItem(token, writer);
          }
          if(value.user_attr_change_data != null)
          {
              ProtoWriter.WriteFieldHeader(13, WireType.String, writer);
              token = ProtoWriter.StartSubItem(value.user_attr_change_data, writer);
              Write((BJNotifyParaUserAttrChange)value.user_attr_change_data, writer);
              ProtoWriter.EndSubItem(token, writer);
          }
          if(value.table_msg_data != null)
          {
              ProtoWriter.WriteFieldHeader(14, WireType.String, writer);
              token = ProtoWriter.StartSubItem(value.table_msg_data, writer);
              Write((BJNotifyParaMsgOnTable)value.table_msg_data, writer);
              ProtoWriter.EndSubItem(token, writer);
          }
          // Writes back any fields that Read stored as unknown, so data this model does not
          // describe passes through unchanged.
          ProtoWriter.AppendExtensionData(value, writer);
      }
      /// <summary>
      /// Merges into an existing instance when one is passed, or builds a new one. The loop ends
      /// when ReadFieldHeader returns 0, which happens at the end of the stream or at the end of
      /// the enclosing sub-item.
      /// </summary>
      private static BJNotifyGameNotifyDetail Read(BJNotifyGameNotifyDetail value, ProtoReader reader)
      {
          int num;
          while((num = reader.ReadFieldHeader()) > 0)
          switch(num)
          {
              default:
                      // Every case repeats this lazy creation so that the instance exists before
                      // any member is set. NoteObject registers the new instance with the reader.
                      if(value == null) ProtoReader.NoteObject(value = new BJNotifyGameNotifyDetail(), reader);
                      // An unrecognised field number is stored on the object as extension data
                      // rather than skipped, and the matching Write appends it back.
                      reader.AppendExtensionData(value);
                      break;
              case 1:
                      if(value == null) ProtoReader.NoteObject(value = new BJNotifyGameNotifyDetail(), reader);
                      {
                          SubItemToken token = ProtoReader.StartSubItem(reader);
                          // The current member is handed to the nested Read, so a second
                          // occurrence of field 1 merges into the object already read instead of
                          // replacing it, as protocol buffer merge rules expect.
                          BJNotifyParaCountDown obj = value.wait_count_down_data;
                          obj = Read((BJNotifyParaCountDown)obj, reader);
                          // EndSubItem must follow the nested Read so that the reader is
                          // positioned past this block before the next header is read.
                          ProtoReader.EndSubItem(token, reader);
                          // The nested Read creates an object even for an empty block, so after
                          // this case the member is set whenever field 1 appeared.
                          if(obj != null) value.wait_count_down_data = obj;
                      }
                      break;
              case 2:
                      if(value == null) ProtoReader.NoteObject(value = new BJNotifyGameNotifyDetail(), reader);
                      {
                          SubItemToken token = ProtoReader.StartSubItem(reader);
                          BJNotifyParaCountDown obj = value.game_start_count_down_data;
                          obj = Read((BJNotifyParaCountDown)obj, reader);
                          ProtoReader.EndSubItem(token, reader);
                          if(obj != null) value.game_start_count_down_data = obj;
                      }
                      break;
              case 3:
                      if(value == null) ProtoReader.NoteObject(value = new BJNotifyGameNotifyDetail(), reader);
                      {
                          SubItemToken token = ProtoReader.StartSubItem(reader);
                          BJNotifyParaGameStart obj = value.game_start_data;
                          obj = Read((BJNotifyParaGameStart)obj, reader);
                          ProtoReader.EndSubItem(token, reader);
                          if(obj != null) value.game_start_data = obj;
                      }
                      break;
              case 5:
                      if(value == null) ProtoReader.NoteObject(value = new BJNotifyGameNotifyDetail(), reader);
                      {
                          SubItemToken token = ProtoReader.StartSubItem(reader);
                          BJNotifyParaPlayerNeedOpr obj = value.player_need_opr_data;
                          obj = Read((BJNotifyParaPlayerNeedOpr)obj, reader);
                          ProtoReader.EndSubItem(token, reader);
                          if(obj != null) value.player_need_opr_data = obj;
                      }
                      break;
              case 6:
                      if(value == null) ProtoReader.NoteObject(value = new BJNotifyGameNotifyDetail(), reader);
                      {
                          SubItemToken token = ProtoReader.StartSubItem(reader);
                          BJNotifyParaPlayerOpr obj = value.player_opr_data;
                          obj = Read((BJNotifyParaPlayerOpr)obj, reader);
                          ProtoReader.EndSubItem(token, reader);
                          if(obj != null) value.player_opr_data = obj;
                      }
                      break;
              case 9:
                      if(value == null) ProtoReader.NoteObject(value = new BJNotifyGameNotifyDetail(), reader);
                      {
                          SubItemToken token = ProtoReader.StartSubItem(reader);
                          BJNotifyParaGameEnd obj = value.game_end_data;
                          obj = Read((BJNotifyParaGameEnd)obj, reader);
                          ProtoReader.EndSubItem(token, reader);
                          if(obj != null) value.game_end_data = obj;
                      }
                      break;
              case 10:
                      if(value == null) ProtoReader.NoteObject(value = new BJNotifyGameNotifyDetail(), reader);
                      {
                          SubItemToken token = ProtoReader.StartSubItem(reader);
                          BJNotifyParaPlayerEnter obj = value.player_enter_data;
                          obj = Read((BJNotifyParaPlayerEnter)obj, reader);
                          ProtoReader.EndSubItem(token, reader);
                          if(obj != null) value.player_enter_data = obj;
                      }
                      break;
              case 11:
                      if(value == null) ProtoReader.NoteObject(value = new BJNotifyGameNotifyDetail(), reader);
                      {
                          SubItemToken token = ProtoReader.StartSubItem(reader);
                          BJNotifyParaPlayerExit obj = value.player_exit_data;
                          obj = Read((BJNotifyParaPlayerExit)obj, reader);
                          ProtoReader.EndSubItem(token, reader);
                          if(obj != null) value.player_exit_data = obj;
                      }
                      break;
              case 12:
                      if(value == null) ProtoReader.NoteObject(value = new BJNotifyGameNotifyDetail(), reader);
                      {
                          SubItemToken token = ProtoReader.StartSubItem(reader);
                          BJNotifyParaTalkOnTable obj = value.player_chat_data;
                          obj = Read((BJNotifyParaTalkOnTable)obj, reader);
                          ProtoReader.EndSubItem(token, reader);
                          if(obj != null) value.player_chat_data = obj;
                      }
                      break;
              case 13:
                      if(value == null) ProtoReader.NoteObject(value = new BJNotifyGameNotifyDetail(), reader);
                      {
                          SubItemToken token = ProtoReader.StartSubItem(reader);
                          BJNotifyParaUserAttrChange obj = value.user_attr_change_data;
                          obj = Read((BJNotifyParaUserAttrChange)obj, reader);
                          ProtoReader.EndSubItem(token, reader);
                          if(obj != null) value.user_attr_change_data = obj;
                      }
                      break;
              case 14:
                      if(value == null) ProtoReader.NoteObject(value = new BJNotifyGameNotifyDetail(), reader);
                      {
                          SubItemToken token = ProtoReader.StartSubItem(reader);
                          BJNotifyParaMsgOnTable obj = value.table_msg_data;
                          obj = Read((BJNotifyParaMsgOnTable)obj, reader);
                          ProtoReader.EndSubItem(token, reader);
                          if(obj != null) value.table_msg_data = obj;
                      }
                      break;
          }
          // An input with no fields still yields a fresh, empty instance, so this method never
          // returns null.
          if(value == null) ProtoReader.NoteObject(value = new BJNotifyGameNotifyDetail(), reader);
          return value;
      }
      /// <summary>
      /// The count-down message has a single int32 at field 1, and a value of zero is not written.
      /// Zero and absent therefore decode to the same thing.
      /// </summary>
      private static void Write(BJNotifyParaCountDown value, ProtoBuf.ProtoWriter writer)
      {
          if(value.GetType() != typeof(BJNotifyParaCountDown)) TypeModel.ThrowUnexpectedSubtype(typeof(BJNotifyParaCountDown), value.GetType());
          // Worked example: a value of 15 is written as header byte 0x08 (field 1 shifted left
          // three bits, wire type varint 0) followed by 0x0F; a value of 0 writes nothing but any
          // extension data.
          if(value.start_count_down_time != (int)0)
          {
              ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
              ProtoWriter.WriteInt32(value.start_count_down_time, writer);
          }
          ProtoWriter.AppendExtensionData(value, writer);
      }
      /// <summary>
      /// Each occurrence of field 1 overwrites the member, so if the field repeats, the last value
      /// read is the one kept.
      /// </summary>
      private static BJNotifyParaCountDown Read(BJNotifyParaCountDown value, ProtoReader reader)
      {
          int num;
          while((num = reader.ReadFieldHeader()) > 0)
          switch(num)
          {
              default:
                      if(value == null) ProtoReader.NoteObject(value = new BJNotifyParaCountDown(), reader);
                      reader.AppendExtensionData(value);
                      break;
              case 1:
                      if(value == null) ProtoReader.NoteObject(value = new BJNotifyParaCountDown(), reader);
                      // ReadInt32 mirrors WriteInt32, so negative values come back intact.
                      value.start_count_down_time = reader.ReadInt32();
                      break;
          }
          if(value == null) ProtoReader.NoteObject(value = new BJNotifyParaCountDown(), reader);
          return value;
      }
      /// <summary>
      /// The game-end message has four repeated sub-message lists and three int64 totals. List
      /// elements are not packed: each element gets its own field header and its own
      /// length-delimited block, and totals equal to zero are left out.
      /// </summary>
      private static void Write(BJNotifyParaGameEnd value, ProtoBuf.ProtoWriter writer)
      {
          if(value.GetType() != typeof(BJNotifyParaGameEnd)) TypeModel.ThrowUnexpectedSubtype(typeof(BJNotifyParaGameEnd), value.GetType());
          SubItemToken token;
          // A null list and an empty list both produce no bytes, so the reader cannot tell them
          // apart.
          if(value.players_res != null)
          foreach(CBJPlayerResInfo item in value.players_res)
          {
              // Worked example: three player results produce three separate field-1 entries in
              // list order, which the reader collects back into one list.
              ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
              token = ProtoWriter.StartSubItem(item, writer);
              Write((CBJPlayerResInfo)item, writer);
              ProtoWriter.EndSubItem(token, writer);
          }
          // Zero totals are omitted, so they decode as the default value of a fresh instance.
          if(value.table_pot_total_money != (long)0)
          {
              ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
              ProtoWriter.WriteInt64(value.table_pot_total_money, writer);
          }
          if(value.table_bet_total_money != (long)0)
          {
              ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
              ProtoWriter.WriteInt64(value.table_bet_total_money, writer);
          }
          if(value.cards_array != null)
          foreach(CBJCardsInfo item in value.cards_array)
          {
              // Card entries use field 8; the reader's case 8 consumes them the same way as field
              // 1.
              ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
              token = ProtoWriter.StartSubItem(item, writer);
              Write((CBJCardsInfo)item, writer);
              ProtoWriter.EndSubItem(token, writer);
          }
          if(value.bet_area_array != null)
          foreach(CBJBetInfo item in value.bet_area_array)
          {
              ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
              token = ProtoWriter.StartSubItem(item, writer);
              Write((CBJBetInfo)item, writer);
              ProtoWriter.EndSubItem(token, writer);
          }
          // Field 12 is a plain int64 written between the list fields 9 and 13; field order on the
          // wire follows the order of these checks.
          if(value.total_pot_money_before != (long)0)
          {
              ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
              ProtoWriter.WriteInt64(value.total_pot_money_before, writer);
          }
          if(value.pot_win_array != null)
          foreach(CBJPlayerPotWinInfo item in value.pot_win_array)
          {
              ProtoWriter.WriteFieldHeader(13, WireType.String, writer);
              token = ProtoWriter.StartSubItem(item, writer);
              Write((CBJPlayerPotWinInfo)item, writer);
              ProtoWriter.EndSubItem(token, writer);
          }
          ProtoWriter.AppendExtensionData(value, writer);
      }
      /// <summary>
      /// Repeated fields are gathered by a do/while that keeps reading while the next header
      /// carries the same field number. The int64 fields simply overwrite on each occurrence.
      /// </summary>
      private static BJNotifyParaGameEnd Read(BJNotifyParaGameEnd value, ProtoReader reader)
      {
          int num;
          while((num = reader.ReadFieldHeader()) > 0)
          switch(num)
          {
              default:
                      if(value == null) ProtoReader.NoteObject(value = new BJNotifyParaGameEnd(), reader);
                      reader.AppendExtensionData(value);
                      break;
              case 1:
                      if(value == null) ProtoReader.NoteObject(value = new BJNotifyParaGameEnd(), reader);
                      {
                          // New elements are appended to whatever the member already holds, so
                          // merging into a populated instance extends its lists rather than
                          // replacing them.
                          var list = value.players_res;
                          if(list == null) list = new System.Collections.Generic.List<CBJPlayerResInfo>();
                          // The current field number is saved so that TryReadFieldHeader, which
                          // only consumes the next header when it matches this number, can pull in
                          // a run of consecutive elements.
                          int field = reader.FieldNumber;
                          do {
                              SubItemToken token = ProtoReader.StartSubItem(reader);
                              // Passing null makes every element a fresh instance instead of
                              // merging it into a previous one.
                              CBJPlayerResInfo item = Read((CBJPlayerResInfo)null, reader);
                              ProtoReader.EndSubItem(token, reader);
                              // If elements of the same field are separated by other fields on the
                              // wire, this case is entered again later and the loop starts over.
                              list.Add(item);
                          } while (reader.TryReadFieldHeader(field));
                      }
                      break;
              case 4:
                      if(value == null) ProtoReader.NoteObject(value = new BJNotifyParaGameEnd(), reader);
                      // The field is read as a varint int64, matching WriteInt64 on the write
                      // side.
                      value.table_pot_total_money = reader.ReadInt64();
                      break;
              case 5:
                      if(value == null) ProtoReader.NoteObject(value = new BJNotifyParaGameEnd(), reader);
                      value.table_bet_total_money = reader.ReadInt64();
                      break;
              case 8:
                      if(value == null) ProtoReader.NoteObject(value = new BJNotifyParaGameEnd(), reader);
                      {
                          var list = value.cards_array;
                          if(list == null) list = new System.Collections.Generic.List<CBJCardsInfo>();
                          int field = reader.FieldNumber;
                          do {
                              SubItemToken token = ProtoReader.StartSubItem(reader);
                              CBJCardsInfo item = Read((CBJCardsInfo)null, reader);
                              ProtoReader.EndSubItem(token, reader);
                              list.Add(item);
                          } while (reader.TryReadFieldHeader(field));
                      }
                      break;
              case 9:
                      if(value == null) ProtoReader.NoteObject(value = new BJNotifyParaGameEnd(), reader);
                      {
                          var list = value.bet_area_array;
                          if(list == null) list = new System.Collections.Generic.List<CBJBetInfo>();
                          // The same run-collecting pattern as the other lists, here for bet area
                          // entries under field 9.
                          int field = reader.FieldNumber;
                          do {
                              SubItemToken token = ProtoReader.StartSubItem(reader);
                              CBJBetInfo item = Read((CBJBetInfo)null, reader);
                              ProtoReader.EndSubItem(token, reader);
                              list.Add(item);
                          } while (reader.TryReadFieldHeader(field));
                      }
                      break;
              case 12:
                      if(value == null) ProtoReader.NoteObject(value = new BJNotifyParaGameEnd(), reader);
                      value.total_pot_money_before = reader.ReadInt64();
                      break;
              case 13:
                      if(value == null) ProtoReader.NoteObject(value = new BJNotifyParaGameEnd(), reader);
                      {
                          var list = value.pot_win_array;
                          if(list == null) list = new System.Collections.Generic.List<CBJPlayerPotWinInfo>();
                          int field = reader.FieldNumber;
                          do {
                              SubItemToken token = ProtoReader.StartSubItem(reader);
                              // Pot win entries are read one block at a time, each closed by
                              // EndSubItem before TryReadFieldHeader looks ahead.
                              CBJPlayerPotWinInfo item = Read((CBJPlayerPotWinInfo)null, reader);
                              ProtoReader.EndSubItem(token, reader);
                              list.Add(item);
                          } while (reader.TryReadFieldHeader(field));
                      }
                      break;
          }
          // As in the other readers, a message with no fields still returns a new empty instance
          // rather than null.
          if(value == null) ProtoReader.NoteObject(value = new BJNotifyParaGameEnd(), reader);
          return value;
      }
      /// <summary>
      /// Writes two int32 fields, each skipped when zero, and an optional nested table block at
      /// field 3, followed by any stored extension data.
      /// </summary>
      private static void Write(BJNotifyParaGameStart value, ProtoBuf.ProtoWriter writer)
      {
          // As in the other writers, only the exact type is accepted.
          if(value.GetType() != typeof(BJNotifyParaGameStart)) TypeModel.ThrowUnexpectedSubtype(typeof(BJNotifyParaGameStart), value.GetType());
          if(value.ticket != (int)0)
          {
              ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
              // Field 1 is written as a varint int32; a value of 0 is never emitted, because of
              // the check above.
              ProtoWriter.WriteInt32(value.ticket, writer);
          }
          if(value.start_count_down_time != (int)0)
          {
              ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
              ProtoWriter.WriteInt32(value.start_count_down_time, writer);
          }
          // A null table produces no bytes, so a reader of this message leaves its table member as
          // it was.
          if(value.table_data != null)
          {
              ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
              // Only one sub-item is written in this method, so the token is declared locally
              // rather than shared across branches.
              SubItemToken token = ProtoWriter.StartSubItem(value.table_data, writer);
              // The table contents are produced by the CBJTableData overload of Write, inside the
              // length-delimited block opened just above.
              Write((CBJTableData)value.table_data, writer);
              ProtoWriter.EndSubItem(token, writer);
          }
          // Any stored unknown fields are appended last, after all the known fields.
          ProtoWriter.AppendExtensionData(value, writer);
      }
  }
