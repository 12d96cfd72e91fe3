-- Detalle de factura (G_DetalleFactura): la factura con sus XML, sus líneas, pagos, ingresos a bodega y
-- notas que la referencian; la factura se anula por su columna anulada.
set search_path = dbo, public;

alter table factura add column if not exists cod_respuesta numeric(10,0) references respuesta_dte,
    add column if not exists recibo_xml text, add column if not exists anulada boolean not null default false;

create or replace view getfacturas as
select f.cod_factura as "Código Factura", f.numero_factura as "Número Factura", f.tipo_dt as "Tipo Documento",
       f.fecha_factura as "Fecha Factura", f.rut_proveedor || '-' || f.dv_proveedor as "Rut Proveedor",
       f.razon_social_proveedor as "Razón Social Proveedor", e.nombre_fantasia as "Empresa",
       f.fecha_recepcion as "Fecha Recepción", f.cod_orden as "Orden Compra", f.neto as "Neto", f.exento as "Exento",
       f.iva as "IVA", f.otros_impuestos as "Otros Impuestos", f.total as "Total", f.recibo_enviado as "Recibo Enviado",
       f.anulada as "Anulada", f.cod_enviodte as "Código EnvioDTE", f.cod_respuesta as "Código Respuesta",
       f.dte as "DTE", f.recibo_xml as "Recibo XML"
from factura f left join empresa e on e.cod_empresa = f.cod_empresa;

create or replace view getdetallefactura as
select cod_factura as "Código Factura", linea as "Línea", cantidad as "Cantidad", descripcion as "Descripción",
       precio_unitario as "Precio Unitario", exento as "Exento", total as "Total"
from detalle_factura;

-- los pagos de la factura: las líneas de nómina de pago de su proveedor con su número de factura
create or replace view getpagosfactura as
select f.cod_factura as "Código Factura", p.cod_pago as "Código Pago", 'Nómina de pago'::varchar as "Forma Pago",
       d.numero_documento as "Número Documento", p.fecha as "Fecha Documento", null::varchar as "Banco", d.monto as "Monto",
       pr.rut || '-' || pr.dv as "Rut Proveedor", pr.razon_social as "Razón Social Proveedor", d.cuenta as "Cuenta Proveedor",
       d.cod_banco as "Banco Proveedor", p.observacion as "Observación", false as "Nulo"
from factura f join proveedor pr on pr.rut = f.rut_proveedor
join detalle_pago d on d.cod_proveedor = pr.cod_proveedor and d.tipo_documento = 'Factura' and d.numero_documento = f.numero_factura
join pago p on p.cod_pago = d.cod_pago;

-- los ingresos a bodega que registran el número de la factura, del mismo proveedor
create or replace view getingresosfactura as
select f.cod_factura as "Código Factura", g.*
from factura f join entrega en on en.numero_factura = f.numero_factura
    and (en.cod_proveedor = f.cod_proveedor or en.rut_proveedor = f.rut_proveedor)
join getentregas g on g."Código Ingreso" = en.cod_entrega;

create or replace view getnotas as
select n.cod_nota as "Código Nota", n.numero_nota as "Número Nota", n.tipo_dt as "Tipo Documento", n.fecha_nota as "Fecha Nota",
       n.rut_proveedor || '-' || n.dv_proveedor as "Rut Proveedor", n.razon_social_proveedor as "Razón Social Proveedor",
       e.nombre_fantasia as "Empresa", null::varchar as "Dirección", n.fecha_recepcion as "Fecha Recepción",
       null::varchar as "Periodo Contable", null::varchar as "Observación", n.total as "Total"
from nota_credito_debito n left join empresa e on e.cod_empresa = n.cod_empresa;

-- las notas del proveedor cuyo DTE referencia la factura (tipo y folio)
create or replace view getnotasfactura as
select f.cod_factura as "Código Factura", n.cod_nota as "Código Nota"
from factura f join nota_credito_debito n on n.rut_proveedor = f.rut_proveedor
where xpath_exists(format('//*[local-name()="Referencia"][*[local-name()="TpoDocRef"]="%s"][*[local-name()="FolioRef"]="%s"]',
    f.tipo_dt, f.numero_factura), n.dte::xml);
