/*
 * Declares numeric codes for skill messages, with protobuf-net attributes giving each code its
 * serialized name and value.
 */
using ProtoBuf;
namespace com.talneria.game.logic.messages.SkillMessage
{
        [global::ProtoBuf.ProtoContract(Name = @"MsgType")]
        public enum MsgType
        {

            /// <summary>
            /// Codes pair up: an odd CM_ value is followed by the SM_ value one higher, so 1001
            /// pairs with 1002; renumbering changes what goes on the wire.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = @"CM_STUDY_SKILL", Value = 1001)]
            CM_STUDY_SKILL = 1001,

            [global::ProtoBuf.ProtoEnum(Name = @"SM_STUDY_SKILL", Value = 1002)]
            SM_STUDY_SKILL = 1002,

            [global::ProtoBuf.ProtoEnum(Name = @"CM_UP_SKILL_SLOT_LV", Value = 1003)]
            CM_UP_SKILL_SLOT_LV = 1003,

            [global::ProtoBuf.ProtoEnum(Name = @"SM_UP_SKILL_SLOT_LV", Value = 1004)]
            SM_UP_SKILL_SLOT_LV = 1004,

            [global::ProtoBuf.ProtoEnum(Name = @"CM_UPDATE_USE_SKILL", Value = 1005)]
            CM_UPDATE_USE_SKILL = 1005,

            [global::ProtoBuf.ProtoEnum(Name = @"SM_UPDATE_USE_SKILL", Value = 1006)]
            SM_UPDATE_USE_SKILL = 1006,

            /// <summary>
            /// The odd pattern ends here: 1007 is an SM_ code with no CM_ partner.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = @"SM_SKILL_SP_NOTIFY", Value = 1007)]
            SM_SKILL_SP_NOTIFY = 1007
        }
    }
