/*
 * Declares a delegate with the shape of RemoteCertificateValidationCallback: sender, certificate,
 * chain and policy errors in, Boolean out.
 */
using System;

using System.Security.Cryptography;
using System.Security.Permissions;
using System.Security.Policy;
using System.Security.Principal;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;


namespace GarviVik
{
    internal delegate Boolean myCertificateValidation(Object sender,X509Certificate cert, X509Chain chain, SslPolicyErrors Errors);    
}
