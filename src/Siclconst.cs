/*
 * Holds SICL's numeric constants as public compile-time int fields on a sealed class. They cover
 * session and interface types, read terminators, trigger bits, interrupt kinds, per-interface
 * attribute ids and flag bits, map spaces, error codes, buffer types, trace levels and
 * write-status command/mask pairs. No code runs here; callers read the fields by name. Because
 * they are const, C# copies each value into every assembly that uses it at compile time, so
 * changing a number here reaches a dependent assembly only after that assembly is rebuilt. Several
 * groups reuse the same numbers, so a value means something only together with the group it came
 * from.
 */
using System;

namespace Agilent.TMFramework.Connectivity
{
	/// <summary>
	/// Only const fields are declared, so every member is reached through the type name, as in
	/// SiclConst.I_INTF_GPIB, and no instance state exists to share or initialise.
	/// </summary>
	public sealed class SiclConst
	{

        /* Revision number of SICL */
        public const int I_SICL_REVISION     = 45;
        /// <summary>
        /// Like every field below, this is a const int, so in C# it can be used as a switch case
        /// label or an attribute argument.
        /// </summary>
        public const int I_SICL_LEVEL        = 3; // For Rev 4.0
        
        /* session types */
        public const int I_SESS_INTF           = 1;
        /// <summary>
        /// Session kinds run 1 through 4 with no zero entry, so a zeroed int matches none of them.
        /// </summary>
        public const int I_SESS_DEV            = 2;
        public const int I_SESS_CMDR           = 3;
        public const int I_SESS_SERVANT        = 4;
        
        /* interface types */
        public const int I_INTF_NONE          = 0;
        public const int I_INTF_GPIB          = 1;
        public const int I_INTF_VXI           = 2;
        public const int I_INTF_RS232         = 3;
        public const int I_INTF_GPIO          = 4;
        /* reserved for future use                            5 */
        public const int I_INTF_USRDEF        = 6;
        /* reserve for future use                             7 */
        public const int I_INTF_MSIB          = 8;
        /// <summary>
        /// Interface ids continue past the reserved 5 and 7 up to 16; a switch over them needs no
        /// case for those two gaps.
        /// </summary>
        public const int I_INTF_LAN           = 9;
        public const int I_INTF_1394          = 10;
        public const int I_INTF_SOCKET        = 11;
        public const int I_INTF_USB           = 12;
        public const int I_INTF_LANINST       = 13;
        public const int I_INTF_RSIB          = 14;
        public const int I_INTF_HISLIP        = 15;
        public const int I_INTF_PXI           = 16;
        
        /* terminating conditions for read(s) */
        public const int I_TERM_MAXCNT        = 0x00000001;
        /// <summary>
        /// The three terminator values are separate bits (1, 2, 4), so one int can hold several at
        /// once; 0x1 | 0x4 = 5 carries both I_TERM_MAXCNT and I_TERM_END.
        /// </summary>
        public const int I_TERM_CHR           = 0x00000002;
        public const int I_TERM_END           = 0x00000004;
        
        /* sicl triggers (intefaces) */
        public const int I_TRIG_STD            = 0x00000001;
        /// <summary>
        /// -1 in two's complement has all 32 bits set, so it covers every single-bit trigger value
        /// in this group.
        /// </summary>
        public const int I_TRIG_ALL            = -1;
        public const int I_TRIG_TTL0           = 0x00001000;
        public const int I_TRIG_TTL1           = 0x00002000;
        public const int I_TRIG_TTL2           = 0x00004000;
        public const int I_TRIG_TTL3           = 0x00008000;
        public const int I_TRIG_TTL4           = 0x00010000;
        public const int I_TRIG_TTL5           = 0x00020000;
        public const int I_TRIG_TTL6           = 0x00040000;
        public const int I_TRIG_TTL7           = 0x00080000;
        public const int I_TRIG_ECL0           = 0x00100000;
        public const int I_TRIG_ECL1           = 0x00200000;
        public const int I_TRIG_ECL2           = 0x00400000;
        public const int I_TRIG_ECL3           = 0x00800000;
        public const int I_TRIG_EXT0           = 0x01000000;
        public const int I_TRIG_EXT1           = 0x02000000;
        public const int I_TRIG_EXT2           = 0x04000000;
        public const int I_TRIG_EXT3           = 0x08000000;
        public const int I_TRIG_CLK0           = 0x10000000;
        public const int I_TRIG_CLK1           = 0x20000000;
        public const int I_TRIG_CLK2           = 0x40000000;
        /// <summary>
        /// Bit 31 is written as -2147483647-1, which equals int.MinValue. The literal 0x80000000
        /// has type uint in C# and cannot be assigned to a const int without an unchecked
        /// conversion.
        /// </summary>
        public const int I_TRIG_CLK10          = /* 0x80000000 */ -2147483647-1;
        /// <summary>
        /// These five values use bits 0x080 through 0x800, below TTL0 at 0x1000 and above
        /// I_TRIG_STD at 0x1. They therefore overlap no other trigger value and can be ORed with
        /// the rest.
        /// </summary>
        public const int I_TRIG_CLK100         = 0x800;
        public const int I_TRIG_SERIAL_DTR     = 0x400;
        public const int I_TRIG_SERIAL_RTS     = 0x200;
        public const int I_TRIG_GPIO_CTL0      = 0x100;
        public const int I_TRIG_GPIO_CTL1      = 0x080;
        
        /* Access hints */
        public const int I_HINT_DONTCARE      = 0;
        public const int I_HINT_USEDMA        = 1;
        public const int I_HINT_USEPOLL       = 2;
        public const int I_HINT_USEINTR       = 3;
        public const int I_HINT_SYSTEM        = 4;
        public const int I_HINT_IO            = 5;
        
        /* Interrupt types for ionotify/ioabort */
        public const int I_INTR_OFF           = 0;
        /// <summary>
        /// Values 0 through 5 are the interface-independent interrupt kinds; each family below
        /// starts its own numbering at 16, above them.
        /// </summary>
        public const int I_INTR_INTFACT       = 1;
        public const int I_INTR_INTFDEACT     = 2;
        public const int I_INTR_TRIG          = 3;
        public const int I_INTR_STB           = 4;     /* GPIB based interfaces */
        public const int I_INTR_DEVCLR        = 5;
        
        /// <summary>
        /// VXI and VME kinds run 16 through 29. The GPIB, serial and GPIO groups below reuse 16
        /// onward, so 17, for example, is VXI SYSRESET, GPIB PPOLLCONFIG, serial MSL or GPIO RDY
        /// depending on the interface.
        /// </summary>
        public const int I_INTR_VXI_SIGNAL    = 16;
        public const int I_INTR_VXI_SYSRESET  = 17;
        public const int I_INTR_VXI_VME       = 18;
        public const int I_INTR_VXI_LLOCK     = 19;
        public const int I_INTR_VXI_UKNSIG    = 20;
        public const int I_INTR_VXI_VMESYSFAIL= 21;
        public const int I_INTR_VME_IRQ1      = 22;
        public const int I_INTR_VME_IRQ2      = 23;
        public const int I_INTR_VME_IRQ3      = 24;
        public const int I_INTR_VME_IRQ4      = 25;
        public const int I_INTR_VME_IRQ5      = 26;
        public const int I_INTR_VME_IRQ6      = 27;
        public const int I_INTR_VME_IRQ7      = 28;
        public const int I_INTR_ANY_SIG       = 29;
        
        /// <summary>
        /// GPIB kinds use 16, 17, 18, 20 and 21; 19 is not assigned in this group.
        /// </summary>
        public const int I_INTR_GPIB_IFC         = 16;
        public const int I_INTR_GPIB_PPOLLCONFIG = 17;
        public const int I_INTR_GPIB_REMLOC      = 18;
        public const int I_INTR_GPIB_GET         = 20;
        public const int I_INTR_GPIB_TLAC        = 21;
        /// <summary>
        /// Equal to I_INTR_GPIB_TLAC (21), the highest GPIB kind, so a range check of value &lt;=
        /// I_INTR_GPIB_MAX includes TLAC.
        /// </summary>
        public const int I_INTR_GPIB_MAX         = 21;

        /// <summary>
        /// Serial kinds occupy 16 through 21, the same numbers as the VXI and GPIB kinds above.
        /// </summary>
        public const int I_INTR_SERIAL_DAV       = 16;
        public const int I_INTR_SERIAL_MSL       = 17;
        public const int I_INTR_SERIAL_BREAK     = 18;
        public const int I_INTR_SERIAL_ERROR     = 19;
        public const int I_INTR_SERIAL_TEMT      = 20;
        public const int I_INTR_SERIAL_MCL       = 21;

        /// <summary>
        /// GPIO kinds take only 16 and 17.
        /// </summary>
        public const int I_INTR_GPIO_EIR         = 16;
        public const int I_INTR_GPIO_RDY         = 17;

        /// <summary>
        /// 22 and 23 coincide with I_INTR_VME_IRQ1 and IRQ2, so these also depend on knowing the
        /// interface.
        /// </summary>
        public const int I_INTR_MSIB_END_RECEIVED = 22;
        public const int I_INTR_MSIB_LINK_BROKEN  = 23;

        /// <summary>
        /// 24 is also the value of I_INTR_VME_IRQ3.
        /// </summary>
        public const int I_INTR_USB               = 24;
        /// <summary>
        /// 32 is above every interrupt kind listed here, the largest being 29.
        /// </summary>
        public const int I_INTR_MAX               = 32;
        
        
        /* C size versions of VXI bus attributes */
        public const int I_VXI_BUS_TRIGGER            = 0;
        /// <summary>
        /// VXI bus attribute ids run as consecutive integers 0 through 13; these are ids, not bits,
        /// and should not be ORed together.
        /// </summary>
        public const int I_VXI_BUS_LADDR	        = 1;
        public const int I_VXI_BUS_SERVANT_AREA      = 2;
        public const int I_VXI_BUS_NORMOP	        = 3;
        public const int I_VXI_BUS_CMDR_LADDR        = 4;
        public const int I_VXI_BUS_MAN_ID	        = 5;
        public const int I_VXI_BUS_MODEL_ID	        = 6;
        public const int I_VXI_BUS_PROTOCOL	        = 7;
        public const int I_VXI_BUS_XPROT	        = 8;
        public const int I_VXI_BUS_SHM_SIZE	        = 9;
        public const int I_VXI_BUS_SHM_ADDR_SPACE    = 10;
        public const int I_VXI_BUS_SHM_PAGE	        = 11;
        public const int I_VXI_BUS_VXIMXI	        = 12;
        public const int I_VXI_BUS_TRIGSUPP	        = 13;
        
        /* C size versions of GPIB bus access attributes */
        public const int I_GPIB_BUS_REM        = 1;
        /// <summary>
        /// GPIB bus attribute ids start at 1 and run to 9, with no zero entry.
        /// </summary>
        public const int I_GPIB_BUS_SRQ        = 2;
        public const int I_GPIB_BUS_NDAC       = 3;
        public const int I_GPIB_BUS_SYSCTLR    = 4;
        public const int I_GPIB_BUS_ACTCTLR    = 5;
        public const int I_GPIB_BUS_TALKER     = 6;
        public const int I_GPIB_BUS_LISTENER   = 7;
        public const int I_GPIB_BUS_ADDR       = 8;
        public const int I_GPIB_BUS_LINES      = 9;
        
        /// <summary>
        /// The minimum and maximum bound a range of 350 to 2400; the trailing comments are kept as
        /// they stand.
        /// </summary>
        public const int I_GPIB_T1DELAY_MIN    = 350; /* minimum is never guaranteed */
        public const int I_GPIB_T1DELAY_MAX    = 2400; /* minimum is never guaranteed */
        
        /* C size versions of GPIO  attributes */
        public const int I_GPIO_AUX          = 1;
        /// <summary>
        /// GPIO attribute ids run 1 through 11. The access notes in the trailing comments read rw,
        /// ro, wo or w/r, each with a 32-bit width.
        /// </summary>
        public const int I_GPIO_CTRL         = 2;                                    /* rw; 32-bit */
        public const int I_GPIO_DATA         = 3;                                   /* rw; 32-bit */
        public const int I_GPIO_INFO         = 4;                                                        /* ro; 32-bit */
        public const int I_GPIO_SET_PCTL     = 5;                                                           /* wo; 32-bit */
        public const int I_GPIO_STAT         = 6;                                                   /* ro; 32-bit */
        public const int I_GPIO_READ_EOI     = 7;                                               /* w/r; 32-bit */
        public const int I_GPIO_TEST_ONLY    = 8;                                                         /* w/r; 32-bit */
        public const int I_GPIO_POLARITY     = 9;                                                               /* ?, 32-bit */
        public const int I_GPIO_READ_CLK     = 10;
        public const int I_GPIO_PCTL_DELAY   = 11;                                   /* wo; 32-bit */
        
        /*
        * Values for I_GPIO_CTRL attribute
        */
        public const int I_GPIO_CTRL_CTL0             = 0x0001;
        /// <summary>
        /// CTL0 and CTL1 are bits 0 and 1. The special GPIO flags further down start at 0x0004, so
        /// both kinds of bit can share one 32-bit word.
        /// </summary>
        public const int I_GPIO_CTRL_CTL1             = 0x0002;
        
        /*
        * Values for I_GPIO_STAT attribute                   
        */
        public const int I_GPIO_STAT_STI0             = 0x0001;
        /// <summary>
        /// STI0 and STI1 also use bits 0 and 1. The GPIO flags that follow (0x0004 through 0x0080)
        /// are single distinct bits, and I_GPIO_EOI_NONE at 0x10000 sits well above all of them.
        /// </summary>
        public const int I_GPIO_STAT_STI1             = 0x0002;
        
        /* These are special bits that will affect the behavior of the GPIO 
        * read operation or PCTL operation if set in either the I_GPIO_READ_EOI
        * or I_GPIO_TEST_ONLY attributes.                       
        */
        /* Acknowledge an EIR to Centronics devices since DSP is no longer
        * handling the EIR interrupt after going into advanced mode, but a new
        * EIR interrupt mask of I_GPIO_EIR.
        */
        public const int I_GPIO_EIR                   = 0x0004;
        
        /* Waits until PSTS toggling instead of executing transfer by CTL1.
        * For HP DeskJets                                                
        */
        public const int I_GPIO_PSTS                  = 0x0008;
        
        /* Also waits until PSTS toggling before executing transfer by CTL1 
        * until after checking the PSTS status bit this is for Centronics 
        * read-backs
        */
        public const int I_GPIO_CHK_PSTS              = 0x0010;
        
        /* Enables auto-handshake mode (handshake during EIR interrupt
        * service)
        */
        public const int I_GPIO_AUTO_HDSK             = 0x0020;
        
        /* Puts the interface in enhanced mode which indicates the interface 
        * will run the IEEE 1284 state machines for advanced operation.
        */
        public const int I_GPIO_ENH_MODE              = 0x0040;
        
        /* If set will cause GPIO interface raise SIQTRIG interface interrupt 
        * whenever the interface becomes READY
        */
        public const int I_GPIO_READY                 = 0x0080;
        
        /* 
        * Values for I_GPIO_PCTL_DELAY attribute 
        * 
        * Set with PCTL portion of gpio_set_pctl;
        * otherwise or'd val is iTime of delay; 
        * a zero val will cause use of default. 
        * The range is device dependent and is 
        * read-only.  If I_DELAY_WAIT is set 
        * then wait for device to give some indication
        * that it is done.                        
        */
        public const int I_GPIO_EOI_NONE              = 0x10000;
        
        /* C size versions of Serial bus access attributes */
        public const int I_SERIAL_BAUD          = 1;
        /// <summary>
        /// Serial attribute ids continue from 1 to 19 with 8 left unassigned, so a lookup table
        /// indexed by id has an empty slot there.
        /// </summary>
        public const int I_SERIAL_PARITY        = 2;
        public const int I_SERIAL_STOP          = 3;
        public const int I_SERIAL_WIDTH         = 4;
        public const int I_SERIAL_FLOW_CTRL     = 5;
        public const int I_SERIAL_MSL           = 6;
        public const int I_SERIAL_STAT          = 7;
        /// <summary>
        /// The jump from 7 to 9 here is the 8 gap noted above.
        /// </summary>
        public const int I_SERIAL_RESET         = 9;
        public const int I_SERIAL_READ_EOI      = 10;
        public const int I_SERIAL_WRITE_EOI     = 11;
        public const int I_SERIAL_DUPLEX        = 12;
        public const int I_SERIAL_READ_BUFSZ    = 13;
        public const int I_SERIAL_READ_DAV      = 14;
        public const int I_SERIAL_IN_DISCARD    = 15;
        public const int I_SERIAL_OUT_DISCARD   = 16;
        public const int I_SERIAL_XON_CHAR      = 17;
        public const int I_SERIAL_XOFF_CHAR     = 18;
        public const int I_SERIAL_REPLACE_CHAR  = 19;

        
        /// <summary>
        /// Duplex settings are the two values 1 and 2; 0 matches neither.
        /// </summary>
        public const int I_SERIAL_DUPLEX_HALF   = 1;
        public const int I_SERIAL_DUPLEX_FULL   = 2;
        
        /// <summary>
        /// Status bits 0 to 5, so a status word can be tested with &amp;, as in (stat &amp;
        /// I_SERIAL_PARERR) != 0 for bit 2 (value 4).
        /// </summary>
        public const int I_SERIAL_DAV           = (1 << 0);
        public const int I_SERIAL_OVERFLOW      = (1 << 1);
        public const int I_SERIAL_PARERR        = (1 << 2);
        public const int I_SERIAL_FRAMING       = (1 << 3);
        public const int I_SERIAL_BREAK         = (1 << 4);
        public const int I_SERIAL_TEMT          = (1 << 5);

        /// <summary>
        /// Flow-control modes are a plain 0 to 3 enumeration, not bits; exactly one of them
        /// applies.
        /// </summary>
        public const int I_SERIAL_FLOW_NONE     = 0;
        public const int I_SERIAL_FLOW_XON      = 1;
        public const int I_SERIAL_FLOW_RTS_CTS  = 2;
        public const int I_SERIAL_FLOW_DTR_DSR  = 3;
        
        /// <summary>
        /// Modem-line bits use bits 0 through 7 for inputs and their delta flags. RTS and DTR below
        /// sit at bits 12 and 13, leaving bits 8 to 11 unused in this group.
        /// </summary>
        public const int I_SERIAL_DCD           = (1 << 0);
        public const int I_SERIAL_DSR           = (1 << 1);
        public const int I_SERIAL_CTS           = (1 << 2);
        public const int I_SERIAL_RI            = (1 << 3);
        public const int I_SERIAL_D_DCD         = (1 << 4);
        public const int I_SERIAL_D_DSR         = (1 << 5);
        public const int I_SERIAL_D_CTS         = (1 << 6);
        public const int I_SERIAL_TERI          = (1 << 7);
        /// <summary>
        /// 1 &lt;&lt; 12 is 0x1000 and 1 &lt;&lt; 13 is 0x2000.
        /// </summary>
        public const int I_SERIAL_RTS           = (1 << 12);
        public const int I_SERIAL_DTR           = (1 << 13);
        
        /// <summary>
        /// Parity settings 0 to 4 are an enumeration; I_SERIAL_PAR_IGNORE follows at 5.
        /// </summary>
        public const int I_SERIAL_PAR_NONE      = 0;
        public const int I_SERIAL_PAR_EVEN      = 1;
        public const int I_SERIAL_PAR_ODD       = 2;
        public const int I_SERIAL_PAR_MARK      = 3;
        public const int I_SERIAL_PAR_SPACE     = 4;
        
        /// <summary>
        /// Derived from I_SERIAL_PAR_SPACE, so it evaluates to 4 + 1 = 5 and would move if that
        /// value changed.
        /// </summary>
        public const int I_SERIAL_PAR_IGNORE    = (I_SERIAL_PAR_SPACE+1);
        
        /// <summary>
        /// The stop-bit and character-width values equal the counts they name (1 or 2 stop bits, 5
        /// to 8 data bits), so they can be used directly as numbers.
        /// </summary>
        public const int I_SERIAL_STOP_1        = 1;
        public const int I_SERIAL_STOP_2        = 2;
        
        public const int I_SERIAL_CHAR_5        = 5;
        public const int I_SERIAL_CHAR_6        = 6;
        public const int I_SERIAL_CHAR_7        = 7;
        public const int I_SERIAL_CHAR_8        = 8;
        
        /// <summary>
        /// These four flags are bits 8 through 11 (0x100 to 0x800). They lie clear of the low byte
        /// 0x00 to 0xFF, so they do not overlap a character value stored in bits 0 to 7 of the same
        /// int.
        /// </summary>
        public const int I_SERIAL_EOI_CHR      =    0x0100;
        public const int I_SERIAL_EOI_NONE     =    0x0200;
        public const int I_SERIAL_EOI_BIT8     =    0x0400;
        public const int I_SERIAL_EOI_BREAK    =    0x0800;
        
        
        /* Bit error type definitions for the MSIB interface */
        public const int I_MSIB_PERMANENTERR    = 0;   /* permanent error, the link is broken and unrecoverable */
        /// <summary>
        /// Only two error kinds exist here, 0 and 1, and 0 is the permanent one, so a
        /// zero-initialised field reads as permanent.
        /// </summary>
        public const int I_MSIB_TRANSIENTERR    = 1;   /* transient error, the link has been breaken and restarted */

        /* Star Bus commands */
        public const int I_MSIB_CMD_NULL             = 0x0000;
        /// <summary>
        /// Command codes are not contiguous. 0x0003 to 0x0005 and 0x000D to 0x000F are unassigned,
        /// and the block from 0x0010 runs to 0x0019.
        /// </summary>
        public const int I_MSIB_CMD_END              = 0x0001; 
        public const int I_MSIB_CMD_SEND_CAPABILITY  = 0x0002;
        public const int I_MSIB_CMD_RETURN_TO_LOCAL  = 0x0006; 
        public const int I_MSIB_CMD_LOCK_LINK        = 0x0007; 
        public const int I_MSIB_CMD_UNLOCK_LINK      = 0x0008; 
        public const int I_MSIB_CMD_LIGHT_ACTIVE     = 0x0009; 
        public const int I_MSIB_CMD_UNLIGHT_ACTIVE   = 0x000A; 
        public const int I_MSIB_CMD_ERROR_OCCURRED   = 0x000B; 
        public const int I_MSIB_CMD_ERRORS_CLEARED   = 0x000C; 
        public const int I_MSIB_CMD_SEND_STATUS      = 0x0010;
        public const int I_MSIB_CMD_SEND_ERRORS      = 0x0011;
        public const int I_MSIB_CMD_SEND_MODULE_ID   = 0x0012;
        public const int I_MSIB_CMD_SEND_MANUFACTURER= 0x0013;
        public const int I_MSIB_CMD_SEND_TIME        = 0x0014;
        public const int I_MSIB_CMD_LINK_REMOTE      = 0x0015; 
        public const int I_MSIB_CMD_LINK_LOCAL       = 0x0016; 
        public const int I_MSIB_CMD_SEND_MODEL_NUMBER= 0x0017; 
        public const int I_MSIB_CMD_SEND_SERIAL_NUMBER=0x0018; 
        public const int I_MSIB_CMD_SEND_FIRMWARE_REV =0x0019;

        /// <summary>
        /// 0x0600 and 0x0700 are far above the small command codes; their low bytes are zero.
        /// </summary>
        public const int I_MSIB_CMD_STATUS     =      0x0600;
        public const int I_MSIB_CMD_SET_IEEE_ADDRESS = 0x0700;

        
        /*
        * Definitions for the USB interface 
        */
        public const int I_USB_RW_PROTOCOL = 1;
        /// <summary>
        /// USB attribute ids 1 and 2; the protocol values that follow are the settings for
        /// I_USB_RW_PROTOCOL.
        /// </summary>
        public const int I_USB_FLUSH_STB_QUEUE = 2;

        /// <summary>
        /// Protocol settings 0, 1 and 2 are an enumeration; the parentheses do not change the
        /// values.
        /// </summary>
        public const int I_USB_RW_PROT_NORMAL = (0);
        public const int I_USB_RW_PROT_VENDOR = (1);	/* not sure if used on device or host side */
        public const int I_USB_RW_PROT_RAW = (2);		/* RAW protocol */


        /* vxi_map() offsets, sizes, and address modifiers */
        public const int   I_MAP_A16              = 0;
        /// <summary>
        /// Map spaces 0 through 6 are plain ids, and the PXI, width and short-form ids below
        /// continue as separate numbers.
        /// </summary>
        public const int   I_MAP_A24              = 1;
        public const int   I_MAP_A32              = 2;
        public const int   I_MAP_VXIDEV           = 3;
        public const int   I_MAP_EXTEND           = 4;
        public const int   I_MAP_INTFREG          = 5;
        public const int   I_MAP_SHARED           = 6;
                
        /// <summary>
        /// 0x8000 is bit 15, above every other I_MAP value in this class, the largest being 0x2f.
        /// It shares no bit with values 0 to 0x2f.
        /// </summary>
        public const int   I_MAP_AM               = (0x8000);

        /// <summary>
        /// PXI BAR ids run 0x20 through 0x25, one per BAR number, so BAR n is 0x20 + n; BAR3 is
        /// 0x20 + 3 = 0x23.
        /// </summary>
        public const int   I_MAP_PXI_BAR0         = (0x20);
        public const int   I_MAP_PXI_BAR1         = (0x21);
        public const int   I_MAP_PXI_BAR2         = (0x22);
        public const int   I_MAP_PXI_BAR3         = (0x23);
        public const int   I_MAP_PXI_BAR4         = (0x24);
        public const int   I_MAP_PXI_BAR5         = (0x25);
        /// <summary>
        /// 0x2f stands apart from the BAR range, leaving 0x26 to 0x2e unassigned.
        /// </summary>
        public const int   I_MAP_PXI_CFG          = (0x2f);

        /// <summary>
        /// Several names share one value: _L and _D32 give 7, 8, 11, 17, 18 and 19. Because C#
        /// rejects two case labels with the same constant value, a switch can list only one name of
        /// each pair.
        /// </summary>
        public const int   I_MAP_A16_L            = 7;
        public const int   I_MAP_A16_D32          = 7;
        public const int   I_MAP_A24_L            = 8;
        public const int   I_MAP_A24_D32          = 8;
        public const int   I_MAP_A24_BLK          = 9;
        public const int   I_MAP_A24_BLK_L        = 10;
        public const int   I_MAP_A32_L            = 11;
        public const int   I_MAP_A32_D32          = 11;
        public const int   I_MAP_A32_BLK          = 12;
        public const int   I_MAP_A32_BLK_L        = 13;
        public const int   I_MAP_A16_SM           = 14;
        public const int   I_MAP_A24_SM           = 15;
        public const int   I_MAP_A32_SM           = 16;
        public const int   I_MAP_A16_SM_L         = 17;
        public const int   I_MAP_A16_SM_D32       = 17;
        public const int   I_MAP_A24_SM_L         = 18;
        public const int   I_MAP_A24_SM_D32       = 18;
        public const int   I_MAP_A32_SM_L         = 19;
        public const int   I_MAP_A32_SM_D32       = 19;

/* * * * * * * * * * * * * */
/*****                 *****/
/*****  TMC protocols  *****/
/*****                 *****/
/*****/

/* IICP/488, similar to VXI BP but ontop of IEEE 1394 instead of tied
to the VXIbus/VMEbus (for interfaces like T&M Star) */
public const int I_PROTOCOL_1394_IICP488        = 1;
/// <summary>
/// Protocol ids 1 and 2; no zero value is defined.
/// </summary>
public const int I_PROTOCOL_USB_SCPI            = 2;


/* * * * * * * * * * * * */
/*****               *****/
/*****  inst module  *****/
/*****               *****/
/*****/

/*
* Common error/exception codes.
*/
public const int I_ERR_NOERROR                  = 0;
/// <summary>
/// Error codes 1 to 35 are contiguous after I_ERR_NOERROR at 0, so success can be tested as result
/// == 0.
/// </summary>
public const int I_ERR_SYNTAX                  = 1;
public const int I_ERR_SYMNAME                  = 2;
public const int I_ERR_BADADDR                  = 3;
public const int I_ERR_BADID                    = 4;
public const int I_ERR_PARAM                    = 5;
public const int I_ERR_NOCONN                   = 6;
public const int I_ERR_NOPERM                   = 7;
public const int I_ERR_NOTSUPP                  = 8;
public const int I_ERR_NORSRC                   = 9;
public const int I_ERR_NOINTF                   = 10;
public const int I_ERR_LOCKED                   = 11;
public const int I_ERR_NOLOCK                   = 12;
public const int I_ERR_BADFMT                   = 13;
public const int I_ERR_DATA                     = 14;
public const int I_ERR_TIMEOUT                  = 15;
public const int I_ERR_OVERFLOW                 = 16;
public const int I_ERR_IO                       = 17;
public const int I_ERR_OS                       = 18;
public const int I_ERR_BADMAP                   = 19;
public const int I_ERR_NODEV                    = 20;
public const int I_ERR_INVLADDR                 = 21;
public const int I_ERR_NOTIMPL                  = 22;
public const int I_ERR_ABORTED                  = 23;
public const int I_ERR_BADCONFIG                = 24;
public const int I_ERR_NOCMDR                   = 25;
public const int I_ERR_VERSION                  = 26;
public const int I_ERR_NESTEDIO                 = 27;
public const int I_ERR_BUSY                     = 28;
public const int I_ERR_CONNEXISTS               = 29;
public const int I_ERR_BUSERR                   = 30;
public const int I_ERR_BUSERR_RETRY             = 31;
public const int I_ERR_BADREMADDR               = 32;
public const int I_ERR_HOSTNOTFOUND             = 33;
public const int I_ERR_PROTOCOLNSUP             = 34;
/// <summary>
/// The next code is 128, so 36 through 127 are unassigned.
/// </summary>
public const int I_ERR_ONCRPCNSUP               = 35;  /* was I_ERR_TIMEOUT in 7.0 */
public const int I_ERR_INTERNAL                 = 128;   /* >= is internal */
public const int I_ERR_INTERRUPT                = 129;
public const int I_ERR_UNKNOWNERR               = 130;
public const int I_ERR_NOTLISTENER              = 131;
public const int I_ERR_NOTTALKER                = 132;

/*
* Common default buffer sizes.
*/
public const int I_READ_BUF_SZ                  = 4096;
/// <summary>
/// The two default sizes differ: 4096 for reads and 128 for writes.
/// </summary>
public const int I_WRITE_BUF_SZ                 = 128;

/*
* Buffer types
*/
public const int I_BUF_READ                     = 0x01;
/// <summary>
/// Buffer types are distinct bits 0x01 to 0x10, so several can be ORed into one argument; 0x01 |
/// 0x04 = 0x05 names the read buffer and discarding it.
/// </summary>
public const int I_BUF_WRITE                    = 0x02;
public const int I_BUF_DISCARD_READ             = 0x04;
public const int I_BUF_DISCARD_WRITE            = 0x08;
public const int I_BUF_WRITE_END                = 0x10;



/*
* Values defined in the bits of iClass argument to ivxi_attr_mem_rgns() 
* (VXI only).
*/
public const int I_VXI_DEVCLASS_MEMORY           = 0x0000;
/// <summary>
/// These values use only bits 14 and 15 of a 16-bit word. REGBASED (0xC000) is 0x4000 | 0x8000, so
/// a test such as (x &amp; 0x4000) != 0 is true for both EXTENDED and REGBASED. Telling the four
/// apart needs (x &amp; 0xC000) compared for equality.
/// </summary>
public const int I_VXI_DEVCLASS_EXTENDED         = 0x4000;
public const int I_VXI_DEVCLASS_MSGBASED         = 0x8000;
/// <summary>
/// 0xC000 also equals the mask that isolates this two-bit field.
/// </summary>
public const int I_VXI_DEVCLASS_REGBASED         = 0xC000;

/*
* One-letter shorthand versions for all VXIbus macro values.
* (VXI only).  (Also for I_GPIB_PPOLL_CONF of I_INTR_GPIB_PPOLLCONFIG.)
*
*/
public const int I_VXI_MACRO_DELAY              = 1;
/// <summary>
/// Macro ids 1 through 9 are consecutive; SESSION and END sit at the top of the 16-bit range
/// instead.
/// </summary>
public const int I_VXI_MACRO_POLLSTAT16         = 2;
public const int I_VXI_MACRO_POKE8              = 3;
public const int I_VXI_MACRO_POKE16             = 4;
public const int I_VXI_MACRO_POKE32             = 5;
public const int I_VXI_MACRO_READMODWRITE16     = 6;
public const int I_VXI_MACRO_PEEK8              = 7;
public const int I_VXI_MACRO_PEEK16             = 8;
public const int I_VXI_MACRO_PEEK32             = 9;
/// <summary>
/// 0xFFFE and 0xFFFF are the two largest 16-bit values and cannot collide with the small ids 1 to
/// 9.
/// </summary>
public const int I_VXI_MACRO_SESSION                = 0xFFFE;
public const int I_VXI_MACRO_END                = 0xFFFF;

/*
* USB interface capability bit mask constants 
*/
public const int I_USB_INTFCAP_LISTENONLY_MASK = 1;
/// <summary>
/// Interface capability masks are bits 0, 1 and 2 (values 1, 2, 4), so (caps &amp;
/// I_USB_INTFCAP_TALKONLY_MASK) != 0 tests bit 1.
/// </summary>
public const int I_USB_INTFCAP_TALKONLY_MASK = 2;
public const int I_USB_INTFCAP_IPULSE_MASK = (1<<2);

/*
* USB device capability bit mask constants 
*/
public const int I_USB_DEVCAP_BULK_IN_MASK = 1;


/*
* USB 488 interface capability bit mask constants 
*/
public const int I_USB_INTF488CAP_TRIG_MASK = 1;
/// <summary>
/// The 488 interface masks also use bits 0 to 2; the same numbers appear in other capability
/// groups, so a mask must be applied to the matching capability word.
/// </summary>
public const int I_USB_INTF488CAP_REN_MASK = (1<<1);
public const int I_USB_INTF488CAP_4882_MASK = (1<<2);

/*
* USB 488 device capability bit mask constants 
*/
public const int I_USB_DEV488CAP_DT1_MASK = 1;
/// <summary>
/// Device 488 masks take bits 0 through 3; SCPI at 1 &lt;&lt; 3 is 8.
/// </summary>
public const int I_USB_DEV488CAP_RL1_MASK = (1<<1);
public const int I_USB_DEV488CAP_SR1_MASK = (1<<2);
public const int I_USB_DEV488CAP_SCPI_MASK   = (1<<3);

/*****                    *****/
/*****     Trace Modes    *****/
/*****                    *****/
public const int trace_off    = 0    ;
/// <summary>
/// Trace modes are consecutive integers 0 to 5, unlike the upper-case names elsewhere; trace_off is
/// 0.
/// </summary>
public const int trace_user   = 1    ;
public const int trace_inout  = 2    ;
public const int trace_action = 3    ;
public const int trace_detail = 4    ;
public const int trace_xdetail= 5    ;

/*****/
/* * * * * * * * * * * * */
/***** *****/
/***** inst module *****/
/***** *****/
/***** *****/
/* * * * * * * * * * * * */



/* defines for the enumerated inptf_bustype_e from 7.4 of SICL */
public const int I_BUS_INT    =      0    ;
/// <summary>
/// Bus kinds 0 through 6, with the same numbers repeated in the CFG_BUS group below.
/// </summary>
public const int I_BUS_ISA    =      1    ;
public const int I_BUS_EISA   =      2    ;
public const int I_BUS_DIO    =      3    ;
public const int I_BUS_VME    =      4    ;
public const int I_BUS_USRLND =      5    ;
public const int I_BUS_PCI    =      6    ;
 
/* defines for SICL 8.0 backwards compatibility */
public const int CFG_BUS_INT    =     0    ;
/// <summary>
/// CFG_BUS_CORE and CFG_BUS_INT are both 0, so either name gives the same value; each other CFG_BUS
/// value equals the I_BUS value of the same suffix.
/// </summary>
public const int CFG_BUS_CORE   =     0    ;
public const int CFG_BUS_ISA    =     1    ;
public const int CFG_BUS_EISA   =     2    ;
public const int CFG_BUS_DIO    =     3    ;
public const int CFG_BUS_VME    =     4    ;
public const int CFG_BUS_USRLND =     5    ;
public const int CFG_BUS_PCI    =     6    ;

/* defines for SICL 8.0 backwards compatibility */
public const int CFG_INTF_HPIB  =     1    ;
/// <summary>
/// CFG_INTF values 1 to 4 and 6 equal I_INTF_GPIB, VXI, RS232, GPIO and USRDEF, with HPIB matching
/// GPIB at 1.
/// </summary>
public const int CFG_INTF_VXI   =     2    ;
public const int CFG_INTF_RS232 =     3    ;
public const int CFG_INTF_GPIO  =     4    ;
/// <summary>
/// 5 is named here, although the I_INTF group marks 5 as reserved.
/// </summary>
public const int CFG_INTF_DIL   =     5    ;
public const int CFG_INTF_USRDEF=     6    ;



/*
* Write status bits
*/

public const int WS_BNO_TOP_LVL=                     0x0100    ;

/// <summary>
/// Each WS_CMD_x has a WS_MASK_x of the same suffix. Where the mask is 0xffff, every bit of a
/// 16-bit word is kept. Where it is 0xff00, the low byte is cleared, and each such command has a
/// zero low byte, so after (word &amp; mask) only the high byte decides a match. For example, 0xa9
/// followed by any low byte, ANDed with 0xff00, gives 0xa900, which is WS_CMD_AHL.
/// </summary>
public const int WS_CMD_ANO=                         0xc8ff    ;
public const int WS_MASK_ANO=                        0xffff    ;

/// <summary>
/// With mask 0xff00, words 0xa900 through 0xa9ff all reduce to 0xa900.
/// </summary>
public const int WS_CMD_AHL=                         0xa900    ;
public const int WS_MASK_AHL=                        0xff00    ;

public const int WS_CMD_AIL=                         0xaa00    ;
public const int WS_MASK_AIL=                        0xff00    ;

public const int WS_CMD_AMC=                         0xa800    ;
public const int WS_MASK_AMC=                        0xff00    ;

/// <summary>
/// 0xfeff clears only bit 8, which is WS_BNO_TOP_LVL (0x0100). Both 0xfcff and 0xfdff therefore
/// reduce to 0xfcff under this mask, whether or not that bit is set.
/// </summary>
public const int WS_CMD_BNO=                         0xfcff    ;
public const int WS_MASK_BNO=                        0xfeff    ;

/// <summary>
/// BA and BA_END differ only in bit 8 (0xbc00 versus 0xbd00).
/// </summary>
public const int WS_CMD_BA=                          0xbc00    ;
public const int WS_CMD_BA_END=                      0xbd00    ;
/// <summary>
/// 0xfe00 clears bit 8 and the whole low byte, so 0xbc00 and 0xbd00 both reduce to 0xbc00; only the
/// unmasked value tells BA_END apart.
/// </summary>
public const int WS_MASK_BA=                         0xfe00    ;

public const int WS_CMD_BR=                          0xdeff    ;
public const int WS_MASK_BR=                         0xffff    ;

/// <summary>
/// WS_CMD_CLR is 0xffff with an all-ones mask, so only the exact value 0xffff matches.
/// </summary>
public const int WS_CMD_CLR=                         0xffff    ;
public const int WS_MASK_CLR=                        0xffff    ;

public const int WS_CMD_CL=                          0xefff    ;
public const int WS_MASK_CL=                         0xffff    ;

public const int WS_CMD_CE=                          0xaf00    ;
public const int WS_MASK_CE=                         0xff00    ;

public const int WS_CMD_ENO=                         0xc9ff    ;
public const int WS_MASK_ENO=                        0xffff    ;

public const int WS_CMD_RPE=                         0xcdff    ;
public const int WS_MASK_RPE=                        0xffff    ;

public const int WS_CMD_GD=                          0xbf00    ;
public const int WS_MASK_GD=                         0xff00    ;

public const int WS_CMD_IC=                          0xbe00    ;
public const int WS_MASK_IC=                         0xff00    ;

public const int WS_CMD_RHL=                         0x8c00    ;
public const int WS_MASK_RHL=                        0xff00    ;

public const int WS_CMD_RH=                          0xc7ff    ;
public const int WS_MASK_RH=                         0xffff    ;

public const int WS_CMD_RIL=                         0x8d00    ;
public const int WS_MASK_RIL=                        0xff00    ;

public const int WS_CMD_RI=                          0xcaff    ;
public const int WS_MASK_RI=                         0xffff    ;

public const int WS_CMD_RMOD=                        0xcbff    ;
public const int WS_MASK_RMOD=                       0xffff    ;

public const int WS_CMD_RP=                          0xdfff    ;
public const int WS_MASK_RP=                         0xffff    ;

public const int WS_CMD_RSTB=                        0xcfff    ;
public const int WS_MASK_RSTB=                       0xffff    ;

public const int WS_CMD_RSA=                         0xceff    ;
public const int WS_MASK_RSA=                        0xffff    ;

public const int WS_CMD_RD=                          0x8e00    ;
public const int WS_MASK_RD=                         0xff00    ;

public const int WS_CMD_CR=                          0x8f00    ;
public const int WS_MASK_CR=                         0xff00    ;

public const int WS_CMD_SL=                          0xeeff    ;
public const int WS_MASK_SL=                         0xffff    ;

public const int WS_CMD_SLMOD=                       0xae00    ;
public const int WS_MASK_SLMOD=                      0xff00    ;

public const int WS_CMD_SUMOD=                       0xad00    ;
public const int WS_MASK_SUMOD=                      0xff00    ;

public const int WS_CMD_TRIG=                        0xedff    ;
public const int WS_MASK_TRIG=                       0xffff    ;

/// <summary>
/// The USER command is 0 with mask 0x8000, which keeps bit 15 alone. Any word below 0x8000 gives
/// (word &amp; 0x8000) == 0 and matches. Every other WS_CMD value here has bit 15 set (0x8c00 and
/// above), so none of them reduces to 0 under this mask.
/// </summary>
public const int WS_CMD_USER=                        0x0000    ;
public const int WS_MASK_USER=                       0x8000    ;
	}
}
