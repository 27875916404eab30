-- Legion buffs: FunctionType 1 changes a formation property (FunctionParam1 the attribute, 3 = ATK; FunctionParam2 flat,
-- FunctionParam8 percent). AddTime 1 before blood; TargetType 3 the caster; Time in thousandths of a second.
return {
    { ID = 520001, Name = 7001, BuffGroup = 1, Probability = 1, AddTime = 1, SaveType = 0, Condition = -1, BuffType = 1, TargetType = 3,
      FunctionType = 1, FunctionParam1 = 3, FunctionParam2 = 5, FunctionParam7 = 0, FunctionParam8 = 0.1, MonitorType = 0,
      Time = 8000, Frequnce = 0, StackType = 2, MaxStack = 1 },
}
