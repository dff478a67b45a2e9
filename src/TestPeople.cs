/*
 * Test buttons that each register a fixed value, 1 to 4, with PeopleManage.Reg. Start and Update
 * do nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class TestPeople : MonoBehaviour
{
    public virtual void Start()
    {
    }
    public virtual void Update()
    {
    }
    public virtual void People1()
    {
        PeopleManage.Reg(1);
        return;
    }
    public virtual void People2()
    {
        PeopleManage.Reg(2);
        return;
    }
    public virtual void People3()
    {
        PeopleManage.Reg(3);
        return;
    }
    public virtual void People4()
    {
        PeopleManage.Reg(4);
        return;
    }
    public virtual void Main()
    {
    }
}
