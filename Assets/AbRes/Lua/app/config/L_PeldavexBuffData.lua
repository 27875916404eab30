-- Buffs the skills carry. FunctionType 10303 property (FunctionParam1 the attribute, 3 = ATK; FunctionParam6 flat,
-- FunctionParam7 percent), 10101 stun, 10301 HP change (FunctionParam6 a tick), 10304 shield (FunctionParam6), 0 none.
-- AddTime 1 before blood, 2 after; TargetType 1 the skill's targets, 3 the caster. Time and Frequnce in thousandths of
-- a second. 400005 listens (MonitorType 20102, hurt after damage) and adds 400001 to its holder, at most 3 times, 1 s apart.
return {
    { ID = 400001, Name = 3001, BuffGroup = 1, BuffType = 1, Probability = 1, AddTime = 1, SaveType = 0, Condition = -1, TargetType = 3,
      FunctionType = 10303, FunctionParam1 = 3, FunctionParam6 = 20, FunctionParam7 = 0.1, MonitorType = 0,
      Time = 5000, Frequnce = 0, StackType = 5, MaxStack = 3 },
    { ID = 400002, Name = 3002, BuffGroup = 2, BuffType = 2, Probability = 1, AddTime = 2, SaveType = 0, Condition = -1, TargetType = 1,
      FunctionType = 10101, MonitorType = 0, Time = 1000, Frequnce = 0, StackType = 2, MaxStack = 1 },
    { ID = 400003, Name = 3003, BuffGroup = 3, BuffType = 1, Probability = 1, AddTime = 2, SaveType = 0, Condition = -1, TargetType = 1,
      FunctionType = 10301, FunctionParam6 = 30, MonitorType = 0, Time = 3000, Frequnce = 1000, StackType = 2, MaxStack = 1 },
    { ID = 400004, Name = 3004, BuffGroup = 4, BuffType = 1, Probability = 1, AddTime = 1, SaveType = 0, Condition = -1, TargetType = 3,
      FunctionType = 10304, FunctionParam6 = 200, MonitorType = 0, Time = 5000, Frequnce = 0, StackType = 2, MaxStack = 1 },
    { ID = 400005, Name = 3005, BuffGroup = 5, BuffType = 1, Probability = 1, AddTime = 1, SaveType = 1, Condition = -1, TargetType = 3,
      FunctionType = 0, MonitorType = 20102, MonitorParam1 = 1, MonitorParam2 = 4, MonitorParam3 = 2, MonitorParam6 = 1.1,
      Event = 2, TriggerBuff = { 400001 }, InternalCD = 1000, MaxTriggerTime = 3, Time = 10000, Frequnce = 0, StackType = 2, MaxStack = 1 },
}
