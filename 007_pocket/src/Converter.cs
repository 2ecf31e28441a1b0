/*
 * Static helpers that marshal structures between managed values and unmanaged memory pointers, and
 * log a failure in the marshalling step instead of throwing it.
 */
using System;
using System.Runtime.InteropServices;//使用结构序列化


/********************************************************************
	utils基础工具包 
*********************************************************************/
public class Converter 
{
	
	public Converter ()
	{

	}
	
	//--------结构体<--->指针------------------
	
	//将指针运位进一步解析成结构体
	public static T PtrToStructure<T>(IntPtr ptr) 
	{
		object obj = null;
		try{
			obj = Marshal.PtrToStructure(ptr, typeof(T));//运位到一个制定结构体上
		}catch{
			Log.E (ELogTag.UnityLog , "PtrToStructure typeof(T):" + typeof(T));
		}
			
		return (T)obj;
	}
	 
	public static void PtrToStructure(IntPtr ptr , object obj)
	{
		Marshal.PtrToStructure(ptr , obj);
	}
	
	//此方法结构体中没有指针和字符串使用
	//将结构体序列化到指定的内存首地址
	//将当前结构体的值复制到一块指定内存区域
	//性能不好尽量少用 也不安全
	public static int StructureCopyToPtr<T>( T structure , IntPtr ptr)
	{
		int size = 0;
		try
		{
			size = Marshal.SizeOf(typeof(T));   //非托管内存所占的字节数
			// Passing true makes the marshaller release the old contents at ptr before it writes.
			Marshal.StructureToPtr(structure, ptr, true);
		}
		catch{
			Log.E(ELogTag.UnityLog , "StructureCopyToPtr size:"+size );
		}
		
		// Gives the unmanaged byte size of T, or 0 if SizeOf itself threw.
		return size;
	}
	
}
