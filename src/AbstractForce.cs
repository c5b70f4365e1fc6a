using System;

namespace symmetry {

/// <summary>
/// Base for forces whose tunable values are stored in parameters, with names supplied by
/// ParameterNames. Both getForce overloads throw NotSupportedException here, so a subclass must
/// override whichever one matches what ItemForce or isSpringForce reports.
/// </summary>
public abstract class AbstractForce: Force {
    
    protected internal float[] parameters = null;
    
    protected internal abstract System.String[] ParameterNames {get; }
    
    public virtual int ParameterCount {
        get {
            // With no parameter array assigned, the count is zero.
            if (parameters != null)
                return parameters.Length;
            else
                return 0;
        }
        
    }
    public virtual bool ItemForce {
        get {
            return false;
        }
        
    }
    
    public virtual void  init(ForceSimulator fsim)
    {
    }
    
    public virtual float getParameter(int i)
    {
        // Bounds come from parameters, not from ParameterNames. A null array makes every index
        // invalid.
        if (i < 0 || parameters == null || i >= parameters.Length)
            throw new System.IndexOutOfRangeException();
        
        return parameters[i];
    }
    
    public virtual System.String getParameterName(int i)
    {
        System.String[] names = ParameterNames;
        if (i < 0 || names == null || i >= names.Length)
            throw new System.IndexOutOfRangeException();
        
        return names[i];
    }
    
    public virtual void  setParameter(int i, float val)
    {
        if (i < 0 || parameters == null || i >= parameters.Length)
            throw new System.IndexOutOfRangeException();
        
        parameters[i] = val;
    }
    
    public virtual bool isSpringForce()
    {
        return false;
    }
    
    public virtual void  getForce(ForceItem item)
    {
        throw new System.NotSupportedException("This class does not support this operation");
    }
    
    public virtual void  getForce(Spring spring)
    {
        throw new System.NotSupportedException("This class does not support this operation");
    }
	}

}
