/*
 * Lets a component report a base class Type for its registration.
 */
using System;

public interface IRegisteredComponent
{
    Type GetRegisteredComponentBaseClassType();
}
